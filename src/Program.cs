using System.ServiceProcess;

namespace WebService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // Only one service runs in this process; ServiceBase.Run blocks until it stops.
            ServiceBase[] ServicesToRun = { new WebAdaptorService() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
