using System;
using System.Threading;
using System.Threading.Tasks;
using PrideLor.Info;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Input.Gesture;

namespace MelveLor.Concrete.Gesture
    {
    /// <summary>
    /// basic Gesture
    /// </summary>
    public abstract class XEP_GestureBase
        {
        // vars        
        protected readonly IXEP_Resolver<IXEP_GestureResult> m_resultsOne;
        /// <summary>
        /// Resolved per call so each wait gets a new wait gesture.
        /// </summary>
        protected readonly IXEP_Resolver<IXEP_WaitGesture>   m_resWait;
        protected readonly IXEP_AplicationInfo  m_aplicationInfo;



        public XEP_GestureBase( IXEP_AplicationInfo appInfo,
                                IXEP_Resolver<IXEP_WaitGesture> resWait,
                                IXEP_Resolver<IXEP_GestureResult> resultsOne )
            {
            m_aplicationInfo = appInfo;
            m_resWait = resWait;
            m_resultsOne = resultsOne;
            }



        /// <summary>
        /// run action on other thread, to mimic own thread of user
        /// and wait for it to finish
        /// </summary>
        protected void RunActionOnOtherThread( Action action4Job )
            {
            // The token is never cancelled here, so the task runs until the action returns.
            var tokenSource = new CancellationTokenSource();
            CancellationToken token = tokenSource.Token;

            var task = CreateTask( token, action4Job );
            task.Start();
            // Blocks the caller until the action ends; an exception in the action comes back
            // wrapped in an AggregateException.
            task.Wait();
            }


        /// <summary>
        /// wait for all jobs to be finished
        /// (art wait gesture)
        /// </summary>
        protected void Wait4All()
            {
            // Blocks until the application reports it is no longer busy.
            m_resWait.Resolve().Run();
            }


        private Task CreateTask( CancellationToken token, Action action4Job )
            {
            return new Task( () =>
                    {
                    // A null action runs as a no-op task.
                    action4Job?.Invoke();                    
                    }, token );
            }
        }
    }
