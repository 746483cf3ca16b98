/*
 * Empty internal class whose only behavior is a static constructor calling
 * ValreVioCopyRight.Startup on first use.
 */
using AxSHDocVw;
using Com.ValreVio;
using GetCompany.My;
using Microsoft.VisualBasic.CompilerServices;
using SHDocVw;
using System.Windows.Forms;

namespace GetCompany
{
	internal class GetMemberList
	{
		public GetMemberList()
		{
		}

		static GetMemberList()
		{
			ValreVioCopyRight.Startup();
		}
	}
}
