/*
 * Runs asynchronous HTTP commands and hands their finished results back on the thread that calls
 * Process. Excute packs a command and starts its request. The request and response callbacks only
 * push the command onto CompleteQueue under its lock. Process drains that queue through
 * OnResponseHandler, which unpacks, completes and notifies. reqCount counts outstanding requests
 * that are not hidden: each send starts the network panel, and the panel ends once the queue is
 * empty and the count is zero.
 */
using common;
using common.log;
using System;
using System.Collections;
using System.Collections.Generic;

namespace DaldaRo
{
    public class HttpClient
    {
        public delegate void HTTPClientCompleteHandler( AsyncHttpCommandBase cmd);

        private HTTPClientCompleteHandler CompleteHandler = null;

        public static common.log.Logger log = common.log.LogManager.GetLogger(typeof(HttpClient));
        /// <summary>
        /// Filled by the async callbacks and emptied by Process; enqueues and dequeues take
        /// SyncRoot.
        /// </summary>
        private Queue CompleteQueue = new Queue();
        private int reqCount = 0;

        public HttpClient()
        {

        }
        public void Excute(AsyncHttpCommandBase cmd, Tag tag)
        {
            // With no network it sets an error message and loads Reconnect without sending
            // anything.
            if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
            {
                UserAccount.errMsg = MessagePool.Get("network disconnected");
                Scene_Method.LoadScene(Scene.Reconnect);
                return;
            }

            // Each call uses up one retry on the tag before the command is packed.
            tag.retry--;
            cmd.Tag = tag;
            try
            {
                cmd.Pack();
                // If packing recorded an error, the command skips the network and is queued at
                // once, so the error reaches OnResponseHandler like a response would.
                if (cmd.ExceptionTypeValue != SyncHttpCommand.ExceptionType.NONE)
                {
                    lock (CompleteQueue.SyncRoot)
                    {
                        CompleteQueue.Enqueue(cmd);
                    }
                }
                else
                {
                    cmd.AsyncRequest(new AsyncCallback(RequestStreamCallbac), new AsyncCallback(RespCallback));
                }

                // Hidden requests neither count toward reqCount nor start the network panel.
                if (WPBase.IsHiddenRequest(cmd.URL))
                {
                }
                else
                {
                    reqCount++;
                    NetworkPanelBehaviour.StartNetwork();
                }

            }
            catch (Exception ex)
            {
                // An exception while packing or starting the request sends the user to Reconnect
                // instead of queueing the command.
                log.Error(ex, ex.Message);
                UserAccount.errMsg = MessagePool.Get("Retry login");
                Scene_Method.LoadScene(Scene.Reconnect);
            }
        }

        private void RequestStreamCallbac(IAsyncResult ar)
        {
            AsyncHttpCommandBase cmd = (AsyncHttpCommandBase)ar.AsyncState;

            cmd.OnAsyncRequestComplete(ar);
            // Queues here only on failure; on success RespCallback queues the command when the
            // response arrives.
            if (cmd.ExceptionTypeValue != SyncHttpCommand.ExceptionType.NONE)
            {
                lock (CompleteQueue.SyncRoot)
                {
                    CompleteQueue.Enqueue(cmd);
                }
            }

        }

        private void OnResponseHandler(AsyncHttpCommandBase cmd)
        {
            try
            {
                // Unpacks only when no error was recorded; Complete and the handler run either
                // way.
                if (cmd.ExceptionTypeValue == SyncHttpCommand.ExceptionType.NONE)
                {
                    cmd.UnPack();
                }
                cmd.Complete();
                if (CompleteHandler != null)
                    CompleteHandler(cmd);

            }
            catch (Exception ex)
            {
                // A failure in unpacking, completing or the handler sends the user to Reconnect
                // with the unstable-network message.
                log.Error(ex, ex.Message);
                UserAccount.errCode = 0;
                UserAccount.errMsg = MessagePool.Get("Network unstable", 0);
                Scene_Method.LoadScene(Scene.Reconnect);
            }

            // Runs after the try/catch so the count drops even when handling failed.
            if (WPBase.IsHiddenRequest(cmd.URL))
            {
            }
            else
            {
                reqCount--;
                if (CompleteQueue.Count == 0 && reqCount <= 0)
                {
                    NetworkPanelBehaviour.EndOfNetwork();

                    // Clamped so a count driven below zero does not linger.
                    reqCount = 0;
                }
            }
        }

        private void RespCallback(IAsyncResult ar)
        {
            AsyncHttpCommandBase cmd = (AsyncHttpCommandBase)ar.AsyncState;
            cmd.OnAsyncResponseComplete(ar);

            lock (CompleteQueue.SyncRoot)
            {
                // Every response is queued whatever its outcome; OnResponseHandler checks
                // ExceptionTypeValue.
                CompleteQueue.Enqueue(cmd);
            }

        }

        /// <summary>
        /// With bAll true it handles every queued command and clears the queue; with false it
        /// handles only the oldest one.
        /// </summary>
        public void Process(bool bAll)
        {
            if (CompleteQueue.Count <= 0)
            {
                return;
            }
            if (bAll)
            {
                lock (CompleteQueue.SyncRoot)
                {
                    // Handlers run while the lock is held, so callbacks enqueuing from other
                    // threads wait until the batch finishes.
                    foreach (AsyncHttpCommandBase cmd in CompleteQueue)
                    {
                        OnResponseHandler(cmd);
                    }
                    CompleteQueue.Clear();
                }
            }
            else
            {
                lock (CompleteQueue.SyncRoot)
                {                    
                    AsyncHttpCommandBase cmd = (AsyncHttpCommandBase)CompleteQueue.Dequeue();
                    OnResponseHandler(cmd);
                }
            }
            // Same end-of-network check as in OnResponseHandler, run again after the batch.
            if (CompleteQueue.Count == 0 && reqCount <= 0)
            {
                NetworkPanelBehaviour.EndOfNetwork();
                reqCount = 0;
            }
        }
    }
}
