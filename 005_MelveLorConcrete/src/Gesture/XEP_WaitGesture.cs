/*
 * Blocks the caller until the application reports it is no longer busy, serving as the waiting
 * step of the other gestures. Run starts a task that polls IsBusy and waits synchronously for it;
 * the returned result is always null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PrideLor.Exceptions;
using PrideLor.Info;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Input.Gesture;

namespace MelveLor.Concrete.Gesture
    {
    /// <summary>
    /// Gesture to wait, art gesture
    /// </summary>
    public class XEP_WaitGesture : IXEP_WaitGesture      
        {
        // vars        

        private readonly IXEP_AplicationInfo    m_aplicationInfo;

       
                


        public XEP_WaitGesture( IXEP_AplicationInfo appInfo )
            {
            m_aplicationInfo = appInfo;
            }

               

        // IXEP_WaitGesture.

        public IXEP_GestureResult Run()
            {
            //<=================================

            var tokenSource = new CancellationTokenSource();
            CancellationToken token = tokenSource.Token;


            //...........
            var task = CreateTask( token );
            task.Start();
            task.Wait();

            return null;
            }


        private Task CreateTask( CancellationToken token )
            {
            // If IsBusy is false at the first check, the task ends at once; otherwise it re-reads
            // IsBusy about once a second until it turns false.
            return new Task( () =>
                    {
                    //<=============================
                    bool isBusy = m_aplicationInfo.IsBusy;
                    while( isBusy )
                        {
                        //<==========================
                        bool cancelled = token.WaitHandle.WaitOne( 1000 );
                        if( cancelled )
                            { throw new OperationCanceledException( token ); }

                        isBusy = m_aplicationInfo.IsBusy;
                        //--------------------------->
                        }         
                    }, token );
            }

        
        }
    }
