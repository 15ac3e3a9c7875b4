/*
 * Unpacks a BZip2-compressed .resx resource blob into a name-to-value table and hands out typed
 * values from it, keeping a log of every name read. The constructor decompresses the buffer with
 * DecompressData, loads the entries through ReadResources, then closes the reader and the stream.
 * Each typed getter first checks the stored value's type and then reads it through
 * GetValueFromPersistentDataHash, which appends the name to AccessedVariables.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using ICSharpCode.SharpZipLib.BZip2;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Services.CommonLibrary
{
    public class Adm1PersistenceAccessHelper
	{
		/// <summary>
		/// Keys are resource names and values are the deserialized .resx values; the table is
		/// filled once, in the constructor.
		/// </summary>
		private readonly Hashtable _persistentDataHash;
		/// <summary>
		/// Grows by one entry per read, in read order, with repeated reads giving repeated entries.
		/// </summary>
		private readonly ArrayList _accessedVariables=new ArrayList();

	    public Adm1PersistenceAccessHelper(byte[] inBuf, bool filterOnlineData)
		{
			//Populate hash
            MemoryStream decompressedMemStream = new MemoryStream(DecompressData(inBuf));

            ResXResourceReader resx = new ResXResourceReader(decompressedMemStream);

            _persistentDataHash = ReadResources(resx, filterOnlineData);

            resx.Close();
            decompressedMemStream.Close();
		}

        public static byte[] DecompressData(byte[] byData)
        {
            BZip2InputStream decompressStream;

            // The first four bytes hold the uncompressed length in the machine's byte order; bytes
            // 4 to 11 are skipped, and the compressed data starts at offset 12.
            int unCompressedFileSize = BitConverter.ToInt32(byData, 0);

            // For a 100-byte input, this stream covers bytes 12 to 99, which is 88 bytes.
            MemoryStream compressedMemStream = new MemoryStream(byData, 12, byData.Length - 12 , false );

            decompressStream = new BZip2InputStream(compressedMemStream);

            byte[] outBuf = new byte[unCompressedFileSize];

            decompressStream.Read(outBuf, 0, unCompressedFileSize);

            return outBuf;
        }

        private static Hashtable ReadResources(ResXResourceReader resxml, bool filterOnlineData)
        {
            Hashtable ht = new Hashtable();
            foreach (DictionaryEntry de in resxml)
            {
                string key = de.Key as string;
                // A key that is not a string becomes null through the as cast, and this check
                // receives that null.
                DbC.RequireParameterNotNull(typeof(Adm1PersistenceAccessHelper), key);

                // With filterOnlineData true, keys starting with "_MAIN_0_" are dropped; with
                // false, every entry is kept. Hashtable.Add throws on a duplicate key.
                if ( !filterOnlineData || !key.StartsWith("_MAIN_0_"))
                    ht.Add(key, de.Value);
            }
            return ht;
        }

        public U16Value GetPersistenceValueU16(string name)
        {
            // The check reads the table directly, so it is not logged; a missing name yields null,
            // and null is UInt16 is false.
            DbC.Require(this, _persistentDataHash[name] is UInt16, "Type shall be UInt16");
            object val = GetValueFromPersistentDataHash(name);
            return new U16Value(Convert.ToUInt16(val));
        }

        public U16Value GetPersistenceValueU16FromI16(string name)
        {
            DbC.Require(this, _persistentDataHash[name] is Int16, "Type shall be Int16");
            object val = GetValueFromPersistentDataHash(name);
            // Keeps the 16-bit pattern: Int16 -1 becomes 65535.
            return new U16Value((UInt16)(Int16)val);
        }

        public U8Value GetPersistenceValueU8(string name)
        {
            DbC.Require(this, _persistentDataHash[name] is Byte, "Type shall be byte");
            object val = GetValueFromPersistentDataHash(name);
            return new U8Value((Byte)val);
        }

        public U8Value GetPersistenceValueU8FromI32(string name)
        {
            DbC.Require(this, _persistentDataHash[name] is Int32, "Type shall be Int32");
            object val = GetValueFromPersistentDataHash(name);
            // Keeps only the low byte: 0x1234 (4660) becomes 0x34 (52), and -1 becomes 255.
            return new U8Value((Byte)((Int32)val & 0xFF));
        }

        public I32Value GetPersistenceValueI32(string name)
        {
            DbC.Require(this, _persistentDataHash[name] is Int32, "Type shall be Int32");
            object val = GetValueFromPersistentDataHash(name);
            return new I32Value(((Int32)val));
        }

        public StringValue GetPersistenceValueString(string name)
        {
            DbC.Require(this, _persistentDataHash[name] is String, "Type shall be String");
            object val = GetValueFromPersistentDataHash(name);
            return new StringValue(val.ToString());
        }

        /// <summary>
        /// Use for variables which cannot be contained within 16 or 8 bit
        /// </summary>
        public object GetValueFromPersistentDataHash(string name)
        {
            // The name is logged before the lookup, so names missing from the table are logged
            // too.
            this._accessedVariables.Add(name);
            return this._persistentDataHash[name];
        }

        /// <summary>
        /// Returns the table itself, so changes made by callers affect later reads.
        /// </summary>
        public Hashtable PersistentDataHash
        {
            get { return this._persistentDataHash; }
        }

        public ArrayList AccessedVariables
        {
            get{return this._accessedVariables;}
        }
	}
}
