/*
 * Sends one command through the integrator and blocks the calling thread until the connector
 * raises a reply or the timeout runs out. The reply arrives on the integrator's event. Its handler
 * stores the reply in a field and signals a ManualResetEvent that the waiting call watches. That
 * field and event belong to the instance, so only one SendCommand call at a time per instance is
 * expected. Expected kinds of failure are logged, and the caller gets the original command object
 * back instead of an exception.
 */
using System;
using System.Threading;
using GarveNor.CodeContracts;
using GarveNor.Events;
using DraneNia.ThirdParty.SDK.ADM.Events;
using DraneNia.ThirdParty.SDK.ADM.Interfaces;
using DraneNia.ThirdParty.SDK.ADM.Models;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Services.Integration;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation
{
    internal sealed class ThirdPartySdkCommandService : IThirdPartySdkCommandService
    {
        private readonly IEventService eventService;
        private readonly IThirdPartySdkIntegrator thirdPartySdkIntegrator;
        /// <summary>
        /// OnMessageReceivedFromConnector signals this. SendCommand resets it first so that a
        /// signal left by an earlier reply is not taken as this one.
        /// </summary>
        private readonly ManualResetEvent resetEvent;

        private IApiMessage messageReceivedFromConnector;

        public ThirdPartySdkCommandService(IEventService eventService, IThirdPartySdkIntegrator thirdPartySdkIntegrator)
        {
            this.eventService = eventService;
            this.thirdPartySdkIntegrator = thirdPartySdkIntegrator;
            resetEvent = new ManualResetEvent(false);
        }

        public TCommand SendCommand<TCommand>(TCommand command, int timeout) where TCommand : class, IApiMessage
        {
            eventService.Publish(LogEvent.Trace());

            resetEvent.Reset();
            messageReceivedFromConnector = null;

            // The handler is subscribed before sending so a fast reply is not missed. The finally
            // block removes it on every path, including rethrown exceptions.
            thirdPartySdkIntegrator.MessageReceivedFromConnector += OnMessageReceivedFromConnector;

            try
            {
                if (SendMessage(command))
                {
                    return WaitForResponse<TCommand>(timeout);
                }
            }
            catch (Exception exception)
            {
                HandleCatch(exception);
            }
            finally
            {
                thirdPartySdkIntegrator.MessageReceivedFromConnector -= OnMessageReceivedFromConnector;
            }

            // Reached when sending fails, or when an ArgumentException or
            // InvalidOperationException was logged, which covers the timeout and wrong-type cases.
            // The caller then receives its own command object.
            return command;
        }

        private bool SendMessage<TCommand>(TCommand command) where TCommand : class, IApiMessage
        {
            eventService.Publish(
                new CommandStartedEvent(command, ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmCommandServiceIdentifier)
            );

            if (!thirdPartySdkIntegrator.SendCommandToJalvaVex(command))
            {
                eventService.Publish(
                    new CommandFinishedEvent(command, ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmCommandServiceIdentifier)
                );
                eventService.Publish(LogEvent.Error("Failed to send the command to Tortetra Engineer."));
                return false;
            }

            return true;
        }

        private TCommand WaitForResponse<TCommand>(int timeout) where TCommand : class, IApiMessage
        {
            // WaitOne takes milliseconds. Timeout.Infinite (-1) waits without limit, and 0 only
            // checks the current state.
            bool hasResponseBeenReceived = resetEvent.WaitOne(timeout);

            if (!hasResponseBeenReceived)
            {
                throw new InvalidOperationException("Failed to get a response from Tortetra Engineer within the allotted time. Please try again later.");
            }

            // The handler stores a message only when it is non-null, so after a signal the field
            // is set and GetType can be called. A reply of another message type is rejected.
            if (!(messageReceivedFromConnector is TCommand castedCommand))
            {
                throw new InvalidOperationException($"The received response was not the expected type. (Expected: '{typeof(TCommand).Name}', Actual: '{messageReceivedFromConnector.GetType().Name}')");
            }

            return castedCommand;
        }

        private void HandleException<TException>(string errorMessage, TException exception, Func<TException, string> exceptionMessageToUse = null) where TException : Exception
        {
            string errorDetail = exceptionMessageToUse?.Invoke(exception) ?? exception.Message;
            string message = $"{errorMessage}: {errorDetail}";
            eventService.Publish(LogEvent.Error(message));
            eventService.Publish(LogEvent.Debug($"Exception stacktrace:\r\n{exception.StackTrace}"));
        }

        private void HandleCatch(Exception exception)
        {
            switch (exception)
            {
                case ArgumentNullException _:
                case ArgumentException _:
                case InvalidOperationException _:
                    HandleException($"An error occurred while trying to retrieve data from Tortetra Engineer", exception);
                    break;
                default:
                    // Any other exception type, such as a NullReferenceException, is rethrown to
                    // the caller after the finally block unsubscribes the handler.
                    throw exception;
            }
        }

        private void OnMessageReceivedFromConnector(object sender, IApiMessage message)
        {
            // This throws on the side that raises the event, and the wait is not signalled.
            // SendCommand then times out unless a later non-null message arrives.
            if (message == null)
            {
                throw new InvalidOperationException("Failed to retrieve the response from Tortetra Engineer.");
            }

            messageReceivedFromConnector = message;

            eventService.Publish(
                LogEvent.Debug($"Received message from Tortetra Engineer: {message}")
            );
            eventService.Publish(
                new CommandFinishedEvent(message, ThirdPartySdkAdmEventConstants.ThirdPartySdkAdmCommandServiceIdentifier)
            );

            resetEvent.Set();
        }
    }
}
