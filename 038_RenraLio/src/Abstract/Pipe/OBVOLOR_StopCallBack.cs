/*
 * Parameterless void delegate type declared alongside the pipe contracts.
 */
namespace RenraLio.Abstract.Pipe
{
    public delegate void OBVOLOR_StopCallBack();
}
