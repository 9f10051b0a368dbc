/*
 * Turns the byte stream that a plugin pushes into complete packet groups. Put appends bytes to a
 * shared buffer under a lock. GetFullPacketage scans that buffer for frames with a valid checksum,
 * removes what it consumed, and hands each frame to PutToGroup. PutToGroup collects frames by ID
 * and User flag in a caller-owned pool until a frame marked last closes the group. Partial groups
 * live in that pool between calls, so the same pool has to be passed on every call. Strict makes a
 * gap in the sequence count as an error and drop the group.
 */
using System;
using System.Collections.Generic;

namespace PlugInterface.PacketageCore
{
    /// <summary>
    /// 数据包层：把设备发来的字节切成数据包，再按ID组成数据包组。
    /// 帧格式：0xAA | bit7 User, bit0-6 ID | bit7 组内最后一包, bit0-6 组内序号 | 长度 | 数据 | 校验(字节1到数据末尾之和的低8位)
    /// Put由插件线程调用，其余由处理线程调用，所以都加锁。
    /// </summary>
    public class PacketManager
    {
        public const byte HEAD = 0xAA;
        /// <summary>
        /// Put refuses any chunk that would push the unread bytes past 1 MiB; exactly 1 MiB is
        /// still accepted.
        /// </summary>
        const int MAX_UNREAD = 1024 * 1024;

        public struct PacketHeader
        {
            public int ID;
            public bool User;
            public int Index;
            public bool Last;
            public int Length;
        }

        public class Packetage
        {
            public PacketHeader Header;
            public byte[] PayLoad;
        }

        /// <summary>
        /// 正在收集的一组数据包（同一ID和User标志）
        /// </summary>
        public class PacketageEx
        {
            public int ID;
            public bool User;
            /// <summary>
            /// The index expected for the next packet, which is the last index plus 1; only Strict
            /// mode compares against it.
            /// </summary>
            public int NextIndex;
            public bool Broken;//严格模式下丢过包，整组丢弃
            public List<Packetage> Packets = new List<Packetage>();
        }

        readonly object _lock = new object();
        /// <summary>
        /// Holds bytes that were received but not yet parsed; GetFullPacketage removes consumed and
        /// skipped bytes from the front.
        /// </summary>
        readonly List<byte> _unread = new List<byte>();

        public bool Strict { get; set; }
        public uint RightCnt { get; private set; }
        public uint ErrorCnt { get; private set; }

        public bool Put(byte[] buffer, int len)
        {
            lock (_lock)
            {
                // The whole chunk is refused and nothing of it is appended, so the caller can
                // retry the same bytes later.
                if (_unread.Count + len > MAX_UNREAD)
                    return false;
                _unread.AddRange(new ArraySegment<byte>(buffer, 0, len));
                return true;
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _unread.Clear();
                RightCnt = 0;
                ErrorCnt = 0;
            }
        }

        /// <summary>
        /// 取出一组完整的数据包，没有完整的组时返回null
        /// </summary>
        public Packetage[] GetFullPacketage(List<PacketageEx> extPool)
        {
            lock (_lock)
            {
                // pos marks how much of the buffer is consumed; everything before it is removed at
                // the end, however the loop ends.
                int pos = 0;
                Packetage[] result = null;
                while (result == null)
                {
                    pos = _unread.IndexOf(HEAD, pos);
                    if (pos < 0)
                    {
                        // When no head byte is left, all remaining bytes are junk and are dropped.
                        pos = _unread.Count;
                        break;
                    }
                    // A frame needs 5 bytes plus its length byte; an incomplete frame stays in the
                    // buffer, from its head onward, for the next call.
                    if (_unread.Count - pos < 5 || _unread.Count - pos < 5 + _unread[pos + 3])
                        break;//帧还没收完

                    int len = _unread[pos + 3];
                    int sum = 0;
                    // Sums bytes 1 through 3+len, that is the ID byte, the index byte, the length
                    // and the payload. For example, AA 02 80 01 07 sums to 138, so its checksum
                    // byte is 0x8A.
                    for (int i = pos + 1; i < pos + 4 + len; i++)
                        sum += _unread[i];
                    if ((byte)sum != _unread[pos + 4 + len])
                    {
                        // A bad frame skips only its head byte, so a real frame that starts inside
                        // it can still be found.
                        ErrorCnt++;
                        pos++;//从下一个字节重新找帧头
                        continue;
                    }
                    RightCnt++;

                    Packetage p = new Packetage();
                    p.Header.ID = _unread[pos + 1] & 0x7F;
                    p.Header.User = (_unread[pos + 1] & 0x80) != 0;
                    p.Header.Index = _unread[pos + 2] & 0x7F;
                    p.Header.Last = (_unread[pos + 2] & 0x80) != 0;
                    p.Header.Length = len;
                    p.PayLoad = _unread.GetRange(pos + 4, len).ToArray();
                    pos += 5 + len;

                    // The loop stops at the first completed group; later frames stay in the
                    // buffer, so callers must loop until null is returned.
                    result = PutToGroup(extPool, p);
                }
                _unread.RemoveRange(0, pos);
                return result;
            }
        }

        Packetage[] PutToGroup(List<PacketageEx> extPool, Packetage p)
        {
            PacketageEx group = extPool.Find(g => g.ID == p.Header.ID && g.User == p.Header.User);
            // A new index 0 for an open group discards the unfinished group; only Strict mode
            // counts this as an error.
            if (p.Header.Index == 0 && group != null)
            {
                //上一组没有收完
                extPool.Remove(group);
                group = null;
                if (Strict)
                    ErrorCnt++;
            }
            if (group == null)
            {
                group = new PacketageEx() { ID = p.Header.ID, User = p.Header.User };
                extPool.Add(group);
            }

            // Relaxed mode accepts gaps, so indexes 0 then 2 still make a two-packet group. In
            // Strict mode the first gap marks the group broken and is counted only once.
            if (p.Header.Index != group.NextIndex && Strict && !group.Broken)
            {
                group.Broken = true;
                ErrorCnt++;
            }
            group.NextIndex = p.Header.Index + 1;
            group.Packets.Add(p);

            if (!p.Header.Last)
                return null;
            extPool.Remove(group);
            // A broken group is consumed by its last packet but yields null, so the search goes on
            // and the caller never sees that group.
            return group.Broken ? null : group.Packets.ToArray();
        }
    }
}
