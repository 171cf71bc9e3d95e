/*
 * Contract for turning an object into bytes and reading it back, using a given text encoding.
 */
using System.Collections.Generic;
using System.Text;

internal interface IRowSerializer
{
	List<byte> Serialize(Encoding encoding);
	void Deserialize(Encoding encoding, ref byte[] bytes);
}
