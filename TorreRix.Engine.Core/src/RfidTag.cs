/*
 * Mutable holder for an RFID tag's identifier, stored as a raw byte array.
 */
using System;

namespace TorreRix.Engine.Core
{
    public class RfidTag
    {
        public RfidTag() { }

        public Byte[] Id { get; set; }
    }
}
