// Stand-in for the reader's COM control (SKYERDAXLib.SkyeRDAx), a device that can't be had here:
// the members that ClassAx calls. The tags in the field are the lines of the text file named by
// the environment variable SKYERDAX_TAGS, one EPC a line, read afresh on each call; the RES
// register of each tag is kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SKYERDAXLib
{
    public class SkyeRDAx
    {
        private string tagsFile;
        private bool isOpen;
        private short error;
        private readonly int power = 100;
        private readonly Dictionary<string, double> registers = new Dictionary<string, double>();

        public bool OpenReader(short repeats)
        {
            tagsFile = Environment.GetEnvironmentVariable("SKYERDAX_TAGS");
            isOpen = tagsFile != null && File.Exists(tagsFile);
            error = (short)(isOpen ? 0 : 1);
            return isOpen;
        }

        public bool CloseReader()
        {
            isOpen = false;
            return true;
        }

        private bool InField(string tag)
        {
            return TagsInField().Contains(tag);
        }

        private List<string> TagsInField()
        {
            if (!isOpen || !File.Exists(tagsFile))
                return new List<string>();
            return File.ReadAllLines(tagsFile).Select(line => line.Trim()).Where(line => line.Length != 0).ToList();
        }

        private double Register(string tag)
        {
            double value;
            registers.TryGetValue(tag, out value);
            return value;
        }

        private bool WriteRegister(string tag, double value)
        {
            if (!InField(tag))
            {
                error = 2;
                return false;
            }
            registers[tag] = value;
            error = 0;
            return true;
        }

        public string ReadTags(short attempts)
        {
            string tags = "";
            foreach (string tag in TagsInField())
                tags += tag + ":" + (Register(tag) != 0 ? 1 : 0) + ";";
            return tags;
        }

        public bool SignTag(string tag, double sign)
        {
            return WriteRegister(tag, sign);
        }

        public bool ClearSign(string tag)
        {
            return WriteRegister(tag, 0);
        }

        public string CheckTag(string tag)
        {
            if (!InField(tag) || Register(tag) == 0)
                return "";
            return tag + ":" + Register(tag);
        }

        public string ReaderVersion()
        {
            return isOpen ? "stand-in reader 1.0" : "";
        }

        public int GetPower()
        {
            return isOpen ? power : 0;
        }

        public string GetError(ref short code)
        {
            code = error;
            if (error == 1)
                return "No tag file named by SKYERDAX_TAGS";
            return error == 2 ? "Tag not in the field" : "";
        }
    }
}
