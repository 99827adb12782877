/*
 * Defines the ranking data persisted as XML. A Record holds a name and a time in seconds.
 * RecordContainer holds the list and reads or writes it with XmlSerializer, and
 * RecordComparatorTime orders records for sorting.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

public class RecordComparatorTime : IComparer<Record>
{
    public int Compare(Record r1, Record r2)
    {
        // Orders by descending time, so List.Sort puts the longest survival first. Equal times
        // compare as 0.
        if (r1.time > r2.time)
            return -1;
        else if (r1.time < r2.time)
            return 1;
        else
            return 0;
    }
}
public class Record
{
    /// <summary>
    /// name is written as an XML attribute and time as a child element.
    /// </summary>
    [XmlAttribute("name")]
    public string name;
    public float time;

    public Record(string name,float time)
    {
        this.name = name;
        this.time = time;
    }
    /// <summary>
    /// XmlSerializer needs this parameterless constructor to create records when reading.
    /// </summary>
    public Record()
    {
    }
}
[XmlRoot("RecordCollection")]
public class RecordContainer
{
    public List<Record> Records = new List<Record>();
    public RecordContainer()
    {

    }
    public static RecordContainer readRecord(string xmlPath)
    {
        var serializer = new XmlSerializer(typeof(RecordContainer));
        using (var stream = new FileStream(xmlPath, FileMode.Open))
        using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
        {
            return serializer.Deserialize(reader) as RecordContainer;
        }
    }
    public void saveRecord(string xmlPath)
    {
        var serializer = new XmlSerializer(typeof(RecordContainer));
        // FileMode.Create replaces any existing file, so each save rewrites the whole list.
        using (var stream = new FileStream(xmlPath, FileMode.Create))
        {
            serializer.Serialize(stream, this);
        }
    }
    public void addDummy()
    {
        Records.Add(new Record("玩家甲", 8.9f));
        Records.Add(new Record("玩家乙", 8.5f));
    }
}
