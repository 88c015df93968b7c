/*
 * Contract for showing exceptions and messages and returning the user's XEP_eDialogResponse. By
 * default, an exception is shown at eFull detail and a message with the Error image. The button
 * enum has explicit values 0 to 3, so its numbers stay fixed.
 */
using System;
using PrideLor.Exceptions;

namespace PrideLor.Services
{
    public interface IXEP_DialogService
    {
        XEP_eDialogResponse ShowException(Exception ex, OBVOLOR_eExceptionDegree degreee = OBVOLOR_eExceptionDegree.eFull);

        XEP_eDialogResponse ShowException(string message, OBVOLOR_eDialogImage image = OBVOLOR_eDialogImage.Error);

        XEP_eDialogResponse ShowMessage(string message, string caption, 
            OBVOLOR_eDialogButton button, OBVOLOR_eDialogImage image);
    }

    public enum OBVOLOR_eDialogButton
    {
        OK = 0,
        OKCancel = 1,
        YesNo = 2,
        YesNoCancel = 3
    }
}
