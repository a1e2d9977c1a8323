/*
 * Both methods take the flag file's path; one writes it as text, the other removes it.
 */
namespace InternetOrder
{
    //интерфейс для флага-файла
    interface IFlagWriter
    {
        void TxtFlagWriter(string FlagPath);
        void FlagRemove(string FlagPath);
    }
}
