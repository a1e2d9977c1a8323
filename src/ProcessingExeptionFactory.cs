/*
 * Turns an exception into user feedback. It logs the message, then picks a message by exception
 * type, with an icon for server, authorization or attention cases. Types it does not recognise
 * fall back to a detailed exception form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InternetOrder
{
    class ProcessingExeptionFactory
    {
        /// <summary>
        /// Returns false only for a null exception; every other input returns true, including the
        /// kinds that show nothing.
        /// </summary>
        static public bool ShowDialog(Exception ex)
        {
            // Logging happens before any dialog, so the silent cases, such as empty or unchecked
            // claims, are recorded too.
            if (ex != null)
                LoggingThis(ex);
            else return false;
            // The first matching type wins. Aborted operations get a plain warning box with the
            // message, most server-side types get the server icon, and identity types get the
            // authorization icon.
            if (ex is AbortOperationExeption)
                MessageBox.Show(StringUtils.FormatStr("{0}", ex.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (ex is NotFoundServerException)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.serverNotFound);
            else if (ex is AuthorizationException)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.auterror);
            else if (ex is IdentyExchangeExeption)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.auterror);
            else if (ex is StructureExeption)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.serverNotFound);
            else if (ex is NoCatalogIOExeption)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.serverNotFound);
            else if (ex is MSSQLConnectionExeption)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.serverNotFound);
            else if (ex is ClientIDExeption)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.auterror);
            else if (ex is Blocking1CExeption)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.serverNotFound);
            else if (ex is ProcessingClaimExeption)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.serverNotFound);
            else if (ex is WebServiceStopExeption)
                ProcessingExeptionFactory.CreateMessage(ex.Message, Properties.Resources.serverNotFound);
            else if (ex is ArgumentException)
            {
                // Only the "Серия" message that ServerExceptionFactory builds from code 300 gets a
                // dialog; any other ArgumentException is logged and nothing is shown.
                if (ex.Message == "Серия")
                {
                    ProcessingExeptionFactory.CreateMessage("Вы запросили товар, не указав серию", Properties.Resources.serverNotFound);
                }
            }
            else if (ex is NullClaimRowsException || ex is NoCheckedClaims)
                return true;
            else if (ex is NullPriceExeption)
                CreateMessage(ex.Message, Properties.Resources.serverNotFound);
            else if (ex is ImportClaimException)
                CreateMessage(ex.Message, Properties.Resources.Attention);
            else if (ex is UriFormatException)
                CreateMessage("Неизвестный формат URL.", Properties.Resources.Attention);
            else
            {
                // Unlisted exception types get the full exception form, which is disposed once it
                // closes.
                using (ExceptionForm ef = new ExceptionForm(ex, true))
                    ef.ShowDialog();
            }
            return true;
        }

        static private void CreateMessage(string text, Bitmap picture)
        {
            IOMessageForm.ShowMessage("Ошибка", text, picture, IOMessageFormButtons.Ok);
        }

        static void LoggingThis(Exception ex)
        {
            LogHelper.LogError(_logger, ex.Message);
        }

        /// <summary>
        /// A shared logger instance used by LoggingThis.
        /// </summary>
        static ILogger _logger = Logger.Instance;
    }
}
