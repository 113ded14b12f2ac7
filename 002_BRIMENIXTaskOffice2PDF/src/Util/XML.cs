/*
 * Converts objects to and from XML text with XmlSerializer, always passing through UTF-8 bytes in
 * a MemoryStream. Deserializing encodes the string to bytes and reads them with a configured
 * XmlTextReader; serializing writes to a stream and decodes its bytes back into a string.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BRIMENIX.Task.Office2PDF.Util
{
    class XML
    {
        /// <summary>
        /// Returns object, so callers must cast to T; unlike SerializeObject, parse or mapping
        /// errors propagate.
        /// </summary>
        public static object DeserializeObject<T>(string pXmlizedString)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
            XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
            xmlTextReader.WhitespaceHandling = WhitespaceHandling.Significant;
            xmlTextReader.Normalization = true;
            // Any DTD in the input raises an exception instead of being processed, and with no
            // resolver no external resources are fetched.
            xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
            xmlTextReader.XmlResolver = null;

            return xs.Deserialize(xmlTextReader);
        }

        public static string SerializeObject(object pObject)
        {
            try
            {
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(pObject.GetType());
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, pObject);
                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                return UTF8ByteArrayToString(memoryStream.ToArray());
            }
            catch (Exception)
            {
                // Any failure, including a null pObject from GetType, yields null instead of an
                // exception.
                return null;
            }
        }

        static private byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }

        static private string UTF8ByteArrayToString(byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }
    }
}
