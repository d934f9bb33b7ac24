using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// Reads lines from standard input, writes them to the file its argument names, reads that file
/// back and prints each line with its length, then writes the lines as an XML document beside it.
/// </summary>
public class Example
{
    public static void Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("usage: example <file>");
            Environment.Exit(2);
        }
        string path = args[0];

        List<string> lines = new List<string>();
        string line;
        while ((line = Console.ReadLine()) != null)
            lines.Add(line);
        File.WriteAllLines(path, lines.ToArray());

        string[] back = File.ReadAllLines(path);
        for (int i = 0; i < back.Length; i++)
            Console.WriteLine(back[i].Length.ToString() + " " + back[i]);

        string xmlPath = path + ".xml";
        XmlWriter xml = XmlWriter.Create(new StreamWriter(xmlPath), new XmlWriterSettings());
        xml.WriteStartDocument();
        xml.WriteStartElement("lines");
        for (int i = 0; i < back.Length; i++)
            xml.WriteElementString("line", back[i]);
        xml.WriteEndElement();
        xml.WriteEndDocument();
        xml.Close();
        Console.WriteLine("wrote " + xmlPath);
    }
}
