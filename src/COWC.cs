/*
 * Empty class whose static constructor runs ValreVioCopyRight.Startup once, before the type is
 * first used.
 */
using Com.ValreVio;
using Microsoft.VisualBasic.CompilerServices;
using System.CodeDom.Compiler;
using System.Windows.Forms;

namespace GetCompany
{
    public class COWC
    {
        static COWC()
        {
            ValreVioCopyRight.Startup();
        }

        public COWC()
        {
        }
    }
}
