/*
 * Shows WPF message boxes for the dialog service interface. It maps the library's own button and
 * image enums onto MessageBox values, and maps the MessageBox result back into the library's
 * response enum. The three converters are static switch mappings, and any enum value they do not
 * list goes to the exception helper as an ArgumentOutOfRangeException. PrepareBuilder builds the
 * exception text and is protected, so a subclass can reuse the same text while replacing how it is
 * shown.
 */
using System;
using System.Text;
using System.Windows;
using PrideLor.Exceptions;

namespace PrideLor.Services
{
    /// <summary>
    /// Modal dialogs service
    /// </summary>
    public class OBVOLOR_ModalDialogService : IXEP_DialogService
    {
        #region Methods

        #region Construction
        #endregion Construction

        #region Convertors
        /// <summary>
        /// Maps one-to-one onto the four WPF button sets, so only these combinations can be
        /// requested.
        /// </summary>
        private static MessageBoxButton GetButton(OBVOLOR_eDialogButton button)
        {
            switch (button)
            {
                case OBVOLOR_eDialogButton.OK: return MessageBoxButton.OK;
                case OBVOLOR_eDialogButton.OKCancel: return MessageBoxButton.OKCancel;
                case OBVOLOR_eDialogButton.YesNo: return MessageBoxButton.YesNo;
                case OBVOLOR_eDialogButton.YesNoCancel: return MessageBoxButton.YesNoCancel;
                default:
                    // Unlisted values, such as an integer cast to the enum, go to the exception
                    // helper; the return below only gives this path a value for the compiler.
                    XEP_Exceptions.Throw<ArgumentOutOfRangeException>(ResTrans.Language.INVALID_BUTTON);
                    return MessageBoxButton.OK;
            }
        }

        /// <summary>
        /// Each image maps to the WPF image of the same name; in WPF, Hand, Stop and Error share
        /// one icon value.
        /// </summary>
        private static MessageBoxImage GetImage(OBVOLOR_eDialogImage image)
        {
            switch (image)
            {

                case OBVOLOR_eDialogImage.Asterisk: return MessageBoxImage.Asterisk;
                case OBVOLOR_eDialogImage.Error: return MessageBoxImage.Error;
                case OBVOLOR_eDialogImage.Exclamation: return MessageBoxImage.Exclamation;
                case OBVOLOR_eDialogImage.Hand: return MessageBoxImage.Hand;
                case OBVOLOR_eDialogImage.Information: return MessageBoxImage.Information;
                case OBVOLOR_eDialogImage.None: return MessageBoxImage.None;
                case OBVOLOR_eDialogImage.Question: return MessageBoxImage.Question;
                case OBVOLOR_eDialogImage.Stop: return MessageBoxImage.Stop;
                case OBVOLOR_eDialogImage.Warning: return MessageBoxImage.Warning;
                default:
                    XEP_Exceptions.Throw<ArgumentOutOfRangeException>(ResTrans.Language.INVALID_IMAGE);
                    return MessageBoxImage.Hand;
            }
        }

        /// <summary>
        /// Converts the WPF result back, so callers get the library's own response type.
        /// </summary>
        private static XEP_eDialogResponse GetResponse(MessageBoxResult result)
        {
            switch (result)
            {
                case MessageBoxResult.Cancel: return XEP_eDialogResponse.Cancel;
                case MessageBoxResult.No: return XEP_eDialogResponse.No;
                case MessageBoxResult.None: return XEP_eDialogResponse.None;
                case MessageBoxResult.OK: return XEP_eDialogResponse.OK;
                case MessageBoxResult.Yes: return XEP_eDialogResponse.Yes;
                default:
                    XEP_Exceptions.Throw<ArgumentOutOfRangeException>(ResTrans.Language.INVALID_RESULT);
                    // can not pass from here
                    return XEP_eDialogResponse.Cancel;

            }
        }
        #endregion Convertors

        ///<inheritdoc cref="OBVOLOR_ModalDialogService" />
        public virtual XEP_eDialogResponse ShowException(string message, OBVOLOR_eDialogImage image = OBVOLOR_eDialogImage.Error)
        {
            // There is only an OK button, so the box's result is ignored and OK is returned
            // however the box was closed.
            MessageBox.Show(message, "Error", MessageBoxButton.OK, GetImage(image));

            return XEP_eDialogResponse.OK;
        }


        ///<inheritdoc cref="OBVOLOR_ModalDialogService" />
        public virtual XEP_eDialogResponse ShowException(Exception ex, OBVOLOR_eExceptionDegree degree = OBVOLOR_eExceptionDegree.eFull) 
        {
            // The degree decides how much of the exception goes into the text; see PrepareBuilder.
            StringBuilder builder = PrepareBuilder(ex, degree);

            // The image is fixed to Error here, whereas the string overload lets the caller pick
            // one.
            MessageBox.Show(builder.ToString(), "Error", MessageBoxButton.OK, GetImage(OBVOLOR_eDialogImage.Error));

            return XEP_eDialogResponse.OK;
        }

        ///<inheritdoc cref="OBVOLOR_ModalDialogService" />
        public virtual XEP_eDialogResponse ShowMessage(string message, string caption, OBVOLOR_eDialogButton button, OBVOLOR_eDialogImage image)
        {
            // The button set limits which results WPF can return; for example, YesNo yields Yes or
            // No, which GetResponse maps to the matching response.
            MessageBoxResult result = MessageBox.Show(message, caption, GetButton(button), GetImage(image));

            return GetResponse(result);
        }

        /// <summary>
        /// Prepare text describing the exception
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="degreee">eFull adds stack trace and inner exception</param>
        /// <returns></returns>
        protected StringBuilder PrepareBuilder(Exception ex, OBVOLOR_eExceptionDegree degreee)
        {
            StringBuilder builder = new StringBuilder();

            // A null exception still produces text rather than failing, so showing it needs no
            // null check by the caller.
            if (ex == null)
            {
                builder.AppendLine("Exception is null !");
            }
            else
            {
                builder.AppendLine("Exception message: ");
                // The fallback appends just a line break when there is no message.
                builder.AppendLine(ex.Message ?? string.Empty);

                // Any degree other than eFull stops after the message; with eFull the text also
                // gets the stack trace and, if present, the inner exception.
                if (degreee == OBVOLOR_eExceptionDegree.eFull)
                {
                    builder.AppendLine("Exception stackTrace: ");
                    // StackTrace is null for an exception that was created but never thrown, and
                    // then only an empty line follows the header.
                    builder.AppendLine(ex.StackTrace ?? string.Empty);

                    if (ex.InnerException != null)
                    {
                        builder.AppendLine("Exception innerException: ");
                        // ToString of the inner exception already includes its type, message, its
                        // own inner chain and its stack trace.
                        builder.AppendLine(ex.InnerException.ToString());
                    }
                }
            }

            // Returned as a builder, so the caller calls ToString itself, as both ShowException
            // overloads here do.
            return builder;
        }
        #endregion Methods
    }
}
