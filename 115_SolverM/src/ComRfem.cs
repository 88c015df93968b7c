using System.Threading.Tasks;

namespace SolverM
{
    class ComRfem
    {
        /// <summary>
        /// Send to RFEM
        /// Send a result message or errors to SolverMi
        /// </summary>
        /// <param name="rFem"></param>
        /// <param name="msg"></param>
        /// <param name="ct"></param>
        static public async Task SendToRfem(Communication.Client rFem, ComMessage msg, System.Threading.CancellationToken ct)
        {
            // A null client is skipped without error, and nothing is sent.
            if (rFem != null)
            {
                var message = GetRfemMessage(msg);
                if (message != null)
                {
                    await rFem.SendMessageWithLenght(Communication.ConvertMessageToString(message));
                }
            }
        }
        /// <summary>
        /// Get the text of a result message or errors for RFEM
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        static public string GetMessage(ComMessage msg)
        {
            // Stays empty when msg is null or is a SolverMessage, so callers see an empty string
            // rather than null.
            string sMessage = string.Empty;
            if (msg != null)
            {
                var message = GetRfemMessage(msg);
                if (message != null)
                {
                    sMessage = Communication.ConvertMessageToString(message);
                }
            }
            return sMessage;
        }
        /// <summary>
        /// GetRfemMessage()
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        static private ComMessage GetRfemMessage(ComMessage msg)
        {
            ComMessage message = null;

            // Returns null for a SolverMessage or a null msg, which makes both callers skip it:
            // nothing is sent, or an empty string comes back.
            if (msg is SolverMessage == false)
            {
                /* 
                   Solver messages are not sent to RFEM.
                */
                if (msg is TaskError error)
                {
                    // Dependency failures go to RFEM without diagnostic details, so only those two
                    // ids are stripped; every other error keeps its diagnostic_info. This mutates
                    // the caller's object, so the cleared field stays cleared after the send.
                    if (error.id == (int)Errors.error_numbers.error_dependency_on_another_task ||
                        error.id == (int)Errors.error_numbers.error_dependency_on_another_internal_task)
                        error.diagnostic_info = null;
                }
                message = msg;
            }
            return message;
        }
    }
}
