using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;

namespace WebService
{
    /// <summary>
    /// Интерфейс RFID - только для внутреннего пользования
    /// </summary>

    interface InterfaceRFID
    {
        //
        // Открывает ридер
        bool OpenReader(short repeats);

        //
        // Закрывает ридер
        bool CloseReader();

        //
        // Читает все номера меток ридера, кладет номера меток в строку и EAS-состояние всех найденных меток
        bool ReadTags(out string _tags, short _attempts = 1);

        //
        // Устанавливает EAS-код в значение 1
        bool SignTag(string _tag, double _sign);  

        //
        // Устанавливает EAS-код в значение 0
        bool ClearSign(string _tag);

        //
        // Проверка метки на размытость
        bool CheckTag(string _tag, out string _data);

        //
        // Версия ридера
        bool ReaderVersion(out string _version);

        //
        // Установка мощности
        bool SetPower(int _power);

        //
        // Получение значения мощности
        int GetPower();

        //
        // Получение оптимального значения мощности
        int GetOptimalPower();

        //
        // Получение ошибки
        int GetError(out string _errtxt);
    }
}
