/*
 * Runs a TCP client that connects to a host, sends framed commands and gathers incoming bytes into
 * a shared QueueList, from which ReceiveCMD cuts out whole frames. Start has to succeed before
 * SendData: it resolves the host, connects and starts a BeginReceive loop. That loop's callback,
 * ReceivePacket, appends each read under _queueLock and re-arms itself until a zero-length read or
 * an exception sets PrepareToShutdown. A frame is one command byte, a two-byte payload length, the
 * payload and three more bytes. With encryption on, each frame is passed to the base class Encrypt
 * or Decrypt together with a running byte counter.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text.RegularExpressions;
using System.Timers;
using DataStruct;
using System.Text;
using System.Collections.Generic;
using NSNetwork;

namespace NSNetwork
{
    internal class Connector : CommonFunction
    {
        /// <summary>
        /// Serialises the receive callback, which fills m_packet on an I/O thread, with ReceiveCMD,
        /// which drains it on the caller's thread.
        /// </summary>
        private object _queueLock = new object();

        private Socket clientSocket;

        private bool _isEncrypt;

        /// <summary>
        /// One buffer serves every BeginReceive, so a single read brings in at most 2560 bytes.
        /// </summary>
        protected byte[] m_bytePacket;

        protected QueueList m_packet;

        /// <summary>
        /// The send and receive counters are bytes, so after 255 they wrap to 0, and they must stay
        /// in step with the peer's.
        /// </summary>
        protected byte PacketFlushNum;

        protected byte PacketReceiveNum;

        public Connector()
        {
            m_packet = new QueueList(2560);
            m_bytePacket = new byte[2560];
            PacketFlushNum = 0;
            PacketReceiveNum = 0;
        }

        public NETWORK_MESSAGE Start(string host, ushort port, uint BufferSize, bool isEncrypt, bool bNonBlock, int iTimeoutms)
        {
            NETWORK_MESSAGE IA_ErrorMsg = NETWORK_MESSAGE.NETWORK_OK;

            // Any socket from an earlier Start is shut down and closed before the new one is made.
            if (clientSocket != null)
            {
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Close();
                clientSocket = null;
            }

            try
            {
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            catch (SocketException error)
            {
                StaticMethods.DebugLog(error.ToString());
                IA_ErrorMsg = NETWORK_MESSAGE.NETWORK_WINSOCK_NOT_FOUND;
                return IA_ErrorMsg;
            }
            try
            {
                clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                // NoDelay turns off Nagle batching, so small frames are sent at once.
                clientSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, 1);

                clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 32767);
                clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 32767);
                clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 30000);

            }
            catch (SocketException error)
            {
                StaticMethods.DebugLog(error.ToString());
                IA_ErrorMsg = NETWORK_MESSAGE.NETWORK_SOCKET_SET_ERROR;
                return IA_ErrorMsg;
            }

            try
            {
                // regular is  ip
                string patternIP = @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$";
                IPAddress ipadd;
                Regex re = new Regex(patternIP, RegexOptions.IgnoreCase);

                // A dotted IPv4 string is parsed directly, and anything else goes to DNS.
                if (re.IsMatch(host))
                {
                    ipadd = IPAddress.Parse(host);
                }
                else
                {
                    // Only the first address DNS returns is tried.
                    ipadd = Dns.GetHostAddresses(host)[0];
                }
                IPEndPoint serverhost = new IPEndPoint(ipadd, (int)port);
                if (!NewConnect(serverhost, iTimeoutms))
                {
                    try
                    {
                        clientSocket.Close();
                        clientSocket = null;
                        IA_ErrorMsg = NETWORK_MESSAGE.NETWORK_UNABLE_TO_CONNECT;
                    }
                    catch (System.Exception excp)
                    {
                        Debug.LogError("catch =" + excp.ToString());
                        StaticMethods.DebugLog(excp.ToString());
                        IA_ErrorMsg = NETWORK_MESSAGE.NETWORK_FAILED;
                    }
                    return IA_ErrorMsg;
                }
            }
            catch (SocketException error)
            {
                StaticMethods.DebugLog(error.ToString());
                IA_ErrorMsg = NETWORK_MESSAGE.NETWORK_UNABLE_TO_CONNECT;
                return IA_ErrorMsg;

            }
            finally
            {
                // This runs after every early return as well, so on any failed result the socket
                // is closed.
                try
                {
                    if (IA_ErrorMsg != NETWORK_MESSAGE.NETWORK_OK)
                    {
                        clientSocket.Close();
                    }
                }
                catch (System.Exception except)
                {
                    StaticMethods.DebugLog(except.ToString());
                    IA_ErrorMsg = NETWORK_MESSAGE.NETWORK_FAILED;
                }
            }
            // _isEncrypt is only set once the connection has succeeded, because every failure path
            // returns before this line.
            _isEncrypt = isEncrypt;
            return IA_ErrorMsg;
        }

        private bool NewConnect(IPEndPoint serverhost, int iTimeoutms)
        {
            {
                try
                {
                    this.clientSocket.Connect(serverhost);
                }
                catch
                {
                    return false;
                }

                if (this.clientSocket != null && this.clientSocket.Connected)
                {
                    // The receive loop starts only after a successful connect, with ReceivePacket
                    // as its callback.
                    clientSocket.BeginReceive(this.m_bytePacket, 0, this.m_bytePacket.Length, 0,
                                              new AsyncCallback(this.ReceivePacket), this.m_bytePacket);
                }
            }
            return true;
        }

        public DalverexStatus SendData(byte command, byte[] buf, ushort uslength)
        {
            if (clientSocket == null)
            {
                return DalverexStatus.DALVEREX_FAILED;
            }

            if (!clientSocket.Connected)
            {
                return DalverexStatus.DALVEREX_FAILED;
            }

            byte[] length = BitConverter.GetBytes(uslength);
            // Example: uslength 4 gives a 10-byte array of [command, 4, 0, p0..p3, 0, 0, 0] on a
            // little-endian machine, and the last three bytes are not written here.
            byte[] byteSend = new byte[uslength + 6];
            byteSend[0] = command;
            byteSend[1] = length[0];
            byteSend[2] = length[1];
            for (int i = 0; i < uslength; i++)
            {
                byteSend[i + 3] = buf[i];
            }
            if (_isEncrypt)
            {
                // The counter value before the increment goes to Encrypt, so the first frame sent
                // uses 0.
                Encrypt(ref byteSend, 0, PacketFlushNum++);
            }
            clientSocket.Send(byteSend);

            return DalverexStatus.DALVEREX_SUCCESS;

        }

        /// <summary>
        /// Returns DALVEREX_FAILED both when no full packet is buffered yet and on a bad frame, and
        /// DALVEREX_EOF only after the server closed and the queue is empty.
        /// </summary>
        public DalverexStatus ReceiveCMD(out byte[] recv, ref ushort getSize)
        {

            lock (_queueLock)
            {
                // EOF is reported only once the peer has closed and every buffered byte has been
                // taken.
                if (m_packet.Count == 0 && m_packet.PrepareToShutdown == true)
                {
                    recv = null;
                    return DalverexStatus.DALVEREX_EOF;
                }

                // Six bytes is the smallest frame, one with an empty payload.
                if (m_packet.Count < 6)
                {
                    recv = null;
                    return DalverexStatus.DALVEREX_FAILED;
                }

                if (
                     (m_packet[1] == null)
                 || (m_packet[2] == null))
                {
                    StaticMethods.DebugLog("m_packet.Count:" + m_packet.Count);
                    StaticMethods.DebugLog("Recieve Error Data");
                    recv = null;
                    return DalverexStatus.DALVEREX_FAILED;
                }


                byte[] tempbyte = new byte[4]{
                                            (byte)m_packet[1],
                                            (byte)m_packet[2],
                                            0,0
                                            };

                // Example: if bytes 1 and 2 are 0x10 and 0x00, the payload is 16 and the frame is
                // 22 bytes, so nothing is taken until 22 bytes are buffered.
                int iReceiveSize = BitConverter.ToInt32(tempbyte, 0) + 6;

                if (iReceiveSize > m_packet.Count)
                {
                    recv = null;
                    return DalverexStatus.DALVEREX_FAILED;
                }

                // recv is at least 2560 bytes long whatever the frame size, and only its first
                // iReceiveSize bytes come from the stream.
                recv = m_packet.Dequeue(iReceiveSize);

                if (_isEncrypt)
                {

                    bool bRowBuffer = false;
                    Decrypt(ref recv, PacketReceiveNum, ref bRowBuffer);

                    if (bRowBuffer)
                    {
                        PacketReceiveNum++;
                    }
                    else
                    {
                        // The frame has already been removed from the queue at this point, so a
                        // frame that fails to decrypt is dropped and PacketReceiveNum stays the
                        // same.
                        return DalverexStatus.DALVEREX_FAILED;
                    }
                }
                // The reported size is the frame length plus 3, so a 22-byte frame gives 25.
                getSize = (ushort)(iReceiveSize + 3);
                return DalverexStatus.DALVEREX_SUCCESS;
            }
             
        }

        public bool Shutdown(SocketShutdown how)
        {
            try
            {
                if (clientSocket != null)
                {
                    this.clientSocket.Shutdown(how);
                }
            }
            catch (SocketException error)
            {
                StaticMethods.DebugLog(error.ToString());
                return false;
            }

            return true;
        }

        public NETWORK_MESSAGE Disconnect()
        {
            try
            {
                if (clientSocket != null)
                {
                    clientSocket.Close();
                }
            }
            catch (SocketException error)
            {
                StaticMethods.DebugLog(error.ToString());
                return NETWORK_MESSAGE.NETWORK_FAILED;
            }

            clientSocket = null;
            return NETWORK_MESSAGE.NETWORK_OK;
        }

        public void ReceivePacket(IAsyncResult ar)
        {
            lock (_queueLock)
            {
              try
              {
                int nReceivedLength = clientSocket.EndReceive(ar);
                //0 length packet ="reliable=closed"
                if (nReceivedLength == 0)
                {
                    Debug.Log("i receive a zero length data to disconnect" + this);
                    this.m_packet.PrepareToShutdown = true;
                }
                else
                {
                    // The bytes are copied out of m_bytePacket first because the next BeginReceive
                    // writes into that same buffer.
                    byte[] tempArray = new byte[nReceivedLength];

                    Array.Copy(this.m_bytePacket, 0, tempArray, 0, nReceivedLength);
                    this.m_packet.AddRange(tempArray);

                   // Each callback starts the next read, which keeps bytes flowing until close or
                   // error.
                   clientSocket.BeginReceive(this.m_bytePacket, 0, this.m_bytePacket.Length, 0,
                            new AsyncCallback(this.ReceivePacket), this.m_bytePacket);
                }
              }
              catch (System.Exception)
              {
                  // The socket was closed here or reset by the server while a receive was pending
                  // (an exception escaping this callback would end the process under .NET): the
                  // stream has ended.
                  this.m_packet.PrepareToShutdown = true;
              }
               
            }
        }

        public bool CheckConnected()
        {
            // Connected reflects only the last socket operation, so a peer that has dropped may
            // not show here until a send or receive fails.
            if (clientSocket == null || !clientSocket.Connected)
            {
                return false;
            }
            return true;
        }
    }
}
