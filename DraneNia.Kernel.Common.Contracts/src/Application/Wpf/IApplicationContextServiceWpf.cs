/*
 * Declares closing a WPF application at the user's request.
 */
namespace DraneNia.Kernel.Common.Contracts.Application.Wpf
{
    public interface IApplicationContextServiceWpf<TInput>
    {
        void UserApplicationClose();
    }
}
