using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace sytetix.com.elralio.CopyWS.Model
{
    /// <summary>
    /// Settings read from config.xml by XmlSerializer; the public parameterless constructor and
    /// public get/set properties are what the serializer needs to build and fill an instance.
    /// </summary>
    public class MELMEZAConfig
    {
        public string eventHubName { get; set; }
        public string ServiceBus { get; set; }
        public string MeasureLocation { get; set; }
        public int Interval { get; set; }

        public MELMEZAConfig()
        {

        }

        /// <summary>
        /// Loads the XML file into a new instance and copies its public properties onto this one,
        /// so existing references to this object see the loaded values. Exceptions from a missing
        /// or malformed file are not caught here and reach the caller.
        /// </summary>
        public void lade(string path)
        {
                var serializer = new XmlSerializer(typeof(MELMEZAConfig));
                using (TextReader reader = new StreamReader(path))
                {
                    var res = (MELMEZAConfig)serializer.Deserialize(reader);

                    Reflection.CopyProperties(res, this);
                }
        
        }

        /// <summary>
        /// Writes the current settings as XML. Any exception, such as an unwritable path, is
        /// passed on to the caller, so a failed save is not taken for a saved one.
        /// </summary>
        public void speicher(string path)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(MELMEZAConfig));
                using (TextWriter writer = new StreamWriter(path))
                {
                    serializer.Serialize(writer, this);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }


    }



}

namespace sytetix.com.elralio.CopyWS.Model
{

    /// <summary>
    /// Extension helper that copies same-named public properties between objects of possibly
    /// different types.
    /// </summary>
    public static class Reflection
    {

        /// <summary>
        /// A simple method to copy similarly named properties on one object to another.
        /// Copies from/to public properties only.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        public static void CopyProperties(this object source, object destination)
        {
            // Both objects must be non-null; otherwise a plain Exception is thrown rather than an
            // ArgumentNullException.
            if (source == null || destination == null)
                throw new Exception("Source or/and Destination Objects are null");

            //  Getting the Types of the objects
            Type typeDest = destination.GetType();
            Type typeSrc = source.GetType();

            // Iterate the Properties of the source instance and  
            // populate their destination counterparts   
            PropertyInfo[] srcProperties = typeSrc.GetProperties();

            foreach (PropertyInfo srcProp in srcProperties)
            {
                if (!srcProp.CanRead)
                {
                    continue;
                }
                PropertyInfo targetProperty = typeDest.GetProperty(srcProp.Name);
                if (targetProperty == null)
                {
                    continue;
                }
                if (!targetProperty.CanWrite)
                {
                    continue;
                }
                // Setters that exist but are private are skipped, so only properties with a public
                // setter are written.
                if (targetProperty.GetSetMethod(true) != null && targetProperty.GetSetMethod(true).IsPrivate)
                {
                    continue;
                }
                // Static setters are skipped because setting them would change shared state rather
                // than the destination instance.
                if ((targetProperty.GetSetMethod().Attributes & MethodAttributes.Static) != 0)
                {
                    continue;
                }
                // The value is copied only when the source type can be assigned to the target
                // type; for example, an int source is not copied into a long target.
                if (!targetProperty.PropertyType.IsAssignableFrom(srcProp.PropertyType))
                {
                    continue;
                }
                // Passed all tests, lets set the value
                targetProperty.SetValue(destination, srcProp.GetValue(source, null), null);
            }


        }

    }
}
