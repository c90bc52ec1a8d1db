/*
 * Bundles everything a desktop module receives when it starts: the user and privilege level, data
 * access with global variables, UI settings with a translator, the threading choice, the startup
 * mode and a flag for activity logging. It holds no logic. Each property reads or replaces its
 * backing field directly, so values can be filled one by one after the parameterless constructor
 * or all at once through the full constructor.
 */
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
	public class AvilysModuleExecParam : IAvilysModuleExecParam, IAvilysModuleExecParamBase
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

		private IModuleUiParams uiParams;
		public IModuleUiParams UiParams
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

		private AvilysModuleStartupMode startUpMode;
		public AvilysModuleStartupMode StartUpMode
		{
			get
			{
				return startUpMode;
			}
			set
			{
				startUpMode = value;
			}
		}

		private bool logUserActivity;
		public bool LogUserActivity
		{
			get
			{
				return logUserActivity;
			}
			set
			{
				logUserActivity = value;
			}
		}

		/// <summary>
		/// Leaves every reference null, and the enums and the flag at their default values, until
		/// the properties are set.
		/// </summary>
		public AvilysModuleExecParam()
		{
		}

		public AvilysModuleExecParam(IModuleUserParams userParams, IModuleDataParams dataParams, IModuleUiParams uiParams, AvilysThreading threading, AvilysModuleStartupMode startUpMode, bool logUserActivity)
		{
			this.userParams = userParams;
			this.dataParams = dataParams;
			this.uiParams = uiParams;
			this.threading = threading;
			this.startUpMode = startUpMode;
			this.logUserActivity = logUserActivity;
		}
	}
}
