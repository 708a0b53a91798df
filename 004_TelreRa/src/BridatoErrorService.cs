/*
 * Keeps the list of subscribers to incoming messages and passes each message received through the
 * service contract on to them. Handlers are added and removed without a lock, and NouveauMessage
 * calls the list as it stands at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TelreRa
{
    [System.ServiceModel.ServiceBehavior(
InstanceContextMode = System.ServiceModel.InstanceContextMode.Single)]
    public class BridatoErrorService : IBridatoErrorService
    {
        public delegate void NouveauMessageEvent(string message);
        private NouveauMessageEvent nouveauMessageEvent = null;

        public event NouveauMessageEvent NouveauMessageDispo
        {
            add
            {
                NouveauMessageEvent current;
                NouveauMessageEvent changedTo;

                // Compare-and-swap loop: if another thread replaced the list between the read and
                // the exchange, the combine is redone on the newer list, so concurrent
                // subscriptions are not lost.
                do
                {
                    current = this.nouveauMessageEvent;
                    changedTo = (NouveauMessageEvent)Delegate.Combine(current, value);
                }
                while (current != Interlocked.CompareExchange(ref this.nouveauMessageEvent, changedTo, current));
            }
            remove
            {
                NouveauMessageEvent current;
                NouveauMessageEvent changedTo;

                do
                {
                    current = this.nouveauMessageEvent;
                    changedTo = (NouveauMessageEvent)Delegate.Remove(current, value);
                }
                while (current != Interlocked.CompareExchange(ref this.nouveauMessageEvent, changedTo, current));
            }
        }

        public void NouveauMessage(string message)
        {
            // With no subscribers the message is dropped without error.
            if (this.nouveauMessageEvent != null)
            {
                nouveauMessageEvent(message);
            }
        }
    }
}
