/*
 * Holds one control function of a given model, identified by id and channel, with an optional name
 * that takes over its display text.
 */
using System;

namespace ConfigurationSoft.Systems.SX2000
{
    [Serializable]
    public class CtrlFunction
    {
        public CtrlFunction(MODEL model, int id, int ch, string name)
        {
            Model = model;
            ID = id;
            Ch = ch;
            Name = name;
        }

        /// <summary>
        /// Fills the name only while it is still empty, so a name already given is never
        /// overwritten.
        /// </summary>
        public void SetName(string name)
        {
            if (Name == string.Empty)
            {
                Name = name;
            }
        }

        public MODEL Model { get; private set; }

        public int ID { get; private set; }

        public int Ch { get; private set; }

        public string Name { get; private set; }

        /// <summary>表示するコンテンツ
        /// </summary>
        public string Content
        {
            get
            {
                // A non-empty name wins. Otherwise a label is built from model, id and channel: AI
                // with ID 3 and Ch 2 gives AI3-2, SM leaves the id out as in SM-2, CICO uses the
                // prefix CI, and other models give an empty string.
                if (Name.Length > 0)
                {
                    return Name;
                }

                switch (Model)
                {
                    case MODEL.SM:
                        return "SM-" + Ch.ToString();
                    case MODEL.AI:
                        return "AI" + ID.ToString() + "-" + Ch.ToString();
                    case MODEL.AO:
                        return "AO" + ID.ToString() + "-" + Ch.ToString();
                    case MODEL.CICO:
                        return "CI" + ID.ToString() + "-" + Ch.ToString();
                    default:
                        return String.Empty;
                }
            }
        }

    }
}
