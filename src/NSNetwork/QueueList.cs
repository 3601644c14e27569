/*
 * Stores received bytes as boxed items in an ArrayList and uses the list as a first-in first-out
 * buffer; PrepareToShutdown marks the end of the stream.
 */
using UnityEngine;
using System.Collections;
namespace NSNetwork
{
    public class QueueList :System.Collections.ArrayList
    {
        public bool PrepareToShutdown;

        public QueueList(int capacity)
            : base(capacity)
        {
        }

        public byte[] Dequeue(int Length)
        {
            // The result always has at least 2560 bytes, and only the first Length come from the
            // queue. CopyTo throws if fewer than Length items are queued.
            byte[] result = new byte[System.Math.Max(2560, Length)];
            base.CopyTo(0, result, 0, Length);
            base.RemoveRange(0, Length);
            return result;
        }

        public byte[] Dequeue()
        {
            return Dequeue(1);
        }
    }
}
