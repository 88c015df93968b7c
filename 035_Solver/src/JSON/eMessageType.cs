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
        sm_error,
        // The worker messages of SolverM (115) that Solver.exe does not send.
        set_text,
        get_text,
        show_msg,
        show_err_warn,
        show_dim_err,
        show_error_yes_no,
        show_dyn_info,
        dotaz,
        get_name,
        set_kill,
        set_numer_to_text,
        send_tcp_client_state,
        trace,
        write_text_to_log
    }
}
