using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;

namespace WebService
{
    /// <summary>
    /// Структура для класса ReaderDanish
    /// </summary>

    public class ReaderData_EAS_DanishGet
    {
        /// <summary>
        /// Класс ReaderDataDanish
        /// </summary>
        public ReaderDataDanish ReaderData_EAS_Danish_GetResult = new ReaderDataDanish();
    }
}
