using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Objects to XML text and back, for SaveStorage.
/// </summary>
public static class DataConvert
{
    public static string DataToString<T>(T data)
    {
        StringWriter writer = new StringWriter();
        new XmlSerializer(typeof(T)).Serialize(writer, data);
        return writer.ToString();
    }

    public static T StringToData<T>(string text)
    {
        return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(text));
    }
}
