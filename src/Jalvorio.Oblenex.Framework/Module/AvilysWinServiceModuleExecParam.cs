/*
 * Holds the start parameters for a Windows service module: data access, a UI parameter object that
 * carries only a translator, and the threading choice. Unlike the desktop and web variants it has
 * no user parameters, so no user or privilege level travels with it.
 */
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
	public class AvilysWinServiceModuleExecParam : IAvilysWinServiceModuleExecParam, IAvilysModuleExecParamBase
	{
		private IModuleDataParams dataParams;
		public IModuleDataParams DataParams
		{
			get
			{
				return dataParams;
			}
			set
			{
				dataParams = value;
			}
		}

		private IWinServiceModuleUiParams uiParams;
		public IWinServiceModuleUiParams UiParams
		{
			get
			{
				return uiParams;
			}
			set
			{
				uiParams = value;
			}
		}

		private AvilysThreading threading;
		public AvilysThreading Threading
		{
			get
			{
				return threading;
			}
			set
			{
				threading = value;
			}
		}

		public AvilysWinServiceModuleExecParam()
		{
		}

		public AvilysWinServiceModuleExecParam(IModuleDataParams dataParams, IWinServiceModuleUiParams uiParams, AvilysThreading threading)
		{
			this.dataParams = dataParams;
			this.uiParams = uiParams;
			this.threading = threading;
		}
	}
}
