/*
 * Holds the start parameters for a web module. It shares the base exec-param interface with the
 * desktop and service variants, but carries web UI parameters (page, theme, translator) instead of
 * desktop ones, and has no startup mode or activity flag.
 */
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
	public class AvilysWebModuleExecParam : IAvilysWebModuleExecParam, IAvilysModuleExecParamBase
	{
		private IModuleUserParams userParams;
		public IModuleUserParams UserParams
		{
			get
			{
				return userParams;
			}
			set
			{
				userParams = value;
			}
		}

		private IWebModuleUiParams uiParams;
		public IWebModuleUiParams UiParams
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

		public AvilysWebModuleExecParam()
		{
		}

		/// <summary>
		/// Threading is not a parameter here, so it keeps the enum's default value until the
		/// property is set.
		/// </summary>
		public AvilysWebModuleExecParam(IModuleUserParams userParams, IWebModuleUiParams uiParams, IModuleDataParams dataParams)
		{
			this.userParams = userParams;
			this.uiParams = uiParams;
			this.dataParams = dataParams;
		}
	}
}
