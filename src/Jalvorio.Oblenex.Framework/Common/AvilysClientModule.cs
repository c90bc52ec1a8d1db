using System;
using System.Reflection;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Client's implementation of a module runtime wrapper. Adds
    /// information about module runtime such as assembly name and
    /// file path. Also provides necessary API calls to another Avilys
    /// modules like C.R.M. module is excuting one of the worker module
    /// such as Jalvorio.Avilys.Modules.MaintenanceContracts.
    /// </summary>
    /// 
    public class AvilysClientModule
    {
        private string fileName;
        private string modulePath;
        private AssemblyName assemblyInfo;


        private JalvorioCertification jalvorioCertified;


        /// <summary>
        /// Wraps Client Module runtime instance
        /// </summary>
        private IAvilysModuleBase module;

        public AvilysClientModule(IAvilysModuleBase module)
        {
            this.module = module;
        }

        /// <summary>
        /// Runs the module whether it is a class lib with no ui, or web service,
        /// windows service, winform, etc.
        /// </summary>
        /// <param name="moduleExecParam">Provides necessary runtime parameters to the module</param>
        public void Execute(object moduleExecParam)
        {
            // Signature matches ParameterizedThreadStart. A null argument passes the cast and
            // reaches the typed overload; any other type throws InvalidCastException here, before
            // anything is logged.
            Execute((IAvilysModuleExecParamBase)moduleExecParam);
        }

        /// <summary>
        /// Catches faults at host execution level such as unhandled exceptions
        /// </summary>
        public void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e)
        {
            AvilysGlobal.WriteLog(e.ExceptionObject.ToString(), "ModuleHostException");
        }

        /// <summary>
        /// Runs the module whether it is a class lib with no ui, or web service,
        /// windows service, winform, etc.
        /// </summary>
        /// <param name="moduleExecParam">Provides necessary runtime parameters to the module</param>
        public void Execute(IAvilysModuleExecParamBase moduleExecParam)
        {

            try
            {
                // Each call adds another subscription to the process-wide event, so after three
                // Execute calls one unhandled exception is written to the log three times.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionEventHandler);

                // Only the first matching interface is used, so a parameter implementing several
                // runs as an ordinary module. A null or unmatched parameter runs nothing and
                // raises no error.
                if (moduleExecParam is IAvilysModuleExecParam)
                {
                    ((IAvilysModule)module).Execute((IAvilysModuleExecParam)moduleExecParam);
                }
                else if (moduleExecParam is IAvilysWinServiceModuleExecParam)
                {
                    ((IAvilysWinServiceModule)module).Execute((IAvilysWinServiceModuleExecParam)moduleExecParam);
                }
                else if (moduleExecParam is IAvilysWebModuleExecParam)
                {
                    ((IAvilysWebModule)module).Execute((IAvilysWebModuleExecParam)moduleExecParam);
                }
            }
            catch (Exception ex)
            {
                AvilysGlobal.WriteLog(ex.ToString(), "ModuleHostExecuteException");
                // Rethrow keeps the original stack trace, so callers still see the failure after
                // it is logged.
                throw;
            }
        }

        /// <summary>
        /// Module .net assembly file name
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Path where the module is hosted at server
        /// </summary>
        public string ModulePath
        {
            get { return modulePath; }
            set { modulePath = value; }
        }

        /// <summary>
        /// Refence to the module runtime wrapped in this instance
        /// </summary>
        public IAvilysModuleBase Module
        {
            get { return module; }
        }


        /// <summary>
        /// Provides information about module assembly. Used when modules
        /// call other modules and by search utility to serarch and locate
        /// avilys modules in respective path.
        /// </summary>
        public AssemblyName AssemblyInfo
        {
            get { return assemblyInfo; }
            set { assemblyInfo = value; }
        }

        /// <summary>
        /// Only code in this assembly can set the certification; outside callers get it read-only
        /// through JalvorioCertified.
        /// </summary>
        internal void SetJalvorioCertified(JalvorioCertification val)
        {
            jalvorioCertified = val;
        }

        public JalvorioCertification JalvorioCertified
        {
            get { return jalvorioCertified; }
        }


    }
}
