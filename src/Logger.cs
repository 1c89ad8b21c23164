using System;
using System.Diagnostics;

namespace WebService
{
    /// <summary>
    /// Журнал службы: каждое сообщение - одна строка в стандартном выводе
    /// </summary>
    public static class Logger
    {
        public static void WriteMessage(string message, EventLogEntryType type)
        {
            Console.WriteLine(type + ": " + message);
        }
    }
}
