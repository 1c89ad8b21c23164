/*
 * Installer found by installation tools through RunInstaller(true); it registers the process as an
 * automatically started Windows service running under the LocalSystem account.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace WebService
{
    [RunInstaller(true)]
    public class ServiceInstaller : Installer
    {
        private IContainer components = null;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            // 
            // serviceInstaller1
            // 
            serviceInstaller1.Description = "Служба web-сервиса для интеграции настольного считывателя";
            serviceInstaller1.DisplayName = "SOLRETOR web-service";
            serviceInstaller1.ServiceName = "SOLRETOR web-service";
            serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // serviceProcessInstaller1
            // 
            serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            serviceProcessInstaller1.Installers.AddRange(new Installer[] { serviceInstaller1 });
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            // 
            // ProjectInstaller
            // 
            Installers.AddRange(new Installer[] { serviceProcessInstaller1 });

        }

        #endregion

        /// <summary>
        /// The process installer is added to Installers and itself holds the service installer, so
        /// installing applies the account and the service settings together.
        /// </summary>
        public ServiceInstaller()
        {
            InitializeComponent();
        }
    }
}
