/*
 * Empty internal class; its static constructor calls ValreVioCopyRight.Startup once, before the
 * first instance or static access.
 */
using Com.ValreVio;
using GetCompany.My;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using mshtml;
using SHDocVw;
using System.Management;
using System.Windows.Forms;

namespace GetCompany
{
	internal class GetClass
	{
		public GetClass()
		{
		}

		static GetClass()
		{
			ValreVioCopyRight.Startup();
		}
	}
}
