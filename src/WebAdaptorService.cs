/*
 * Windows service that hosts the REST endpoint and owns the shared reader. The constructor starts
 * a background worker that opens a WebServiceHost for the singleton RestServices at the configured
 * Connection URI. The worker then loops forever, so RunWorkerCompleted fires only if creating or
 * opening the host throws. After starting the worker, the constructor creates the static
 * RFIDReader that RestServices reads through WebAdaptorService.RFIDReader. OnStop closes the
 * reader.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceProcess;
using System.Threading;


namespace WebService
{
    public class WebAdaptorService : ServiceBase
    {
        /// <summary>
        /// Static so RestServices can reach the reader without a reference to the service instance;
        /// assigned in the constructor.
        /// </summary>
        public static RFIDReader RFIDReader;

        public object locker = new object();
        /// <summary>
        /// rfid-поток
        /// </summary>
        private Thread _rfidDispatcherThread = null;
        private object _rfidDispatcherThreadLocker = new object();

        private IContainer components = null;

        /// <summary>
        /// Инициализация сервера 
        /// </summary>
        public WebAdaptorService()
        {
            InitializeComponent();

            serverWorker.DoWork += serverWorker_DoWork;
            serverWorker.RunWorkerCompleted += serverWorker_RunWorkerCompleted;
            serverWorker.RunWorkerAsync();


            RFIDReader = new RFIDReader();




        }

        protected override void OnStart(string[] args)
        {
            Logger.WriteMessage("Служба запущена", EventLogEntryType.Information);
        }

        protected override void OnStop()
        {
            RFIDReader.OnStop();
        }

        private static BackgroundWorker serverWorker = new BackgroundWorker();
        public static BackgroundWorker RFID_bw = new BackgroundWorker();
        /// <summary>
        /// Created once at type initialization and passed to WebServiceHost as the service object,
        /// which is why RestServices is marked InstanceContextMode.Single.
        /// </summary>
        private static RestServices RESTServices = new RestServices();
        private static void serverWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var host = new WebServiceHost(RESTServices, new Uri(global::WebService.Properties.Settings.Default.Connection));
            host.Open();
            // Keeps DoWork from returning, so the worker never completes normally after the host
            // has opened.
            while (true)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Рабочий поток завершается только с ошибкой открытия веб-сервиса
        /// </summary>
        private static void serverWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Logger.WriteMessage("Веб-сервис не запущен: " + e.Error.Message, EventLogEntryType.Error);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.ServiceName = "Service1";
        }
    }
}
