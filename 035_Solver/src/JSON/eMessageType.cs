namespace Solver.JSON
{
    /// <summary>
    /// Kind of a message sent to the calculation manager; its number goes into the type field of
    /// the message header.
    /// </summary>
    public enum eMessageType
    {
        light_button,
        end_of_calculation,
        set_progress,
        calculation_state,
        soilin_calc_progress,
        nonlinear_calc_progress,
        new_log_bat_data,
        send_message,
        sm_error
    }
}
