/*
 * Lists five dialog answers: Cancel, No, None, OK and Yes.
 */
using System.Windows;

namespace PrideLor.Services
{
    public enum XEP_eDialogResponse
    {
        Cancel,
        No,
        None,
        OK,
        Yes
    };
}
