// Stand-in for Appccelerate.StateMachine.Reports.YEdStateMachineReportGenerator<TState, TEvent>: writes the
// states and transitions of a machine as a GraphML document that yEd opens (nodes = states, the initial
// state an ellipse; edges = transitions, labelled with the event and the action).
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Appccelerate.StateMachine.Reports
{
    public class YEdStateMachineReportGenerator<TState, TEvent>
    {
        const string Y = "http://www.yworks.com/xml/graphml";
        readonly TextWriter textWriter;

        public YEdStateMachineReportGenerator(TextWriter textWriter)
        {
            this.textWriter = textWriter;
        }

        internal void Report(string name, List<ActiveStateMachine<TState, TEvent>.Transition> transitions, TState initialState)
        {
            // Only the initial state and the states named in a transition become nodes. This stub
            // has no superstates, guards or entry and exit actions, so the graph never shows them,
            // whereas Appccelerate's yEd report does.
            var states = new List<TState> { initialState };
            foreach (var t in transitions)
            {
                if (!states.Contains(t.Source)) states.Add(t.Source);
                if (!states.Contains(t.Target)) states.Add(t.Target);
            }
            using (var w = XmlWriter.Create(textWriter, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartElement("graphml", "http://graphml.graphdrawing.org/xmlns");
                w.WriteAttributeString("xmlns", "y", null, Y);
                foreach (var key in new[] { "node", "edge" })
                {
                    w.WriteStartElement("key");
                    w.WriteAttributeString("for", key);
                    w.WriteAttributeString("id", key);
                    w.WriteAttributeString("yfiles.type", key + "graphics");
                    w.WriteEndElement();
                }
                w.WriteStartElement("graph");
                w.WriteAttributeString("id", name);
                w.WriteAttributeString("edgedefault", "directed");
                foreach (var s in states)
                {
                    w.WriteStartElement("node");
                    w.WriteAttributeString("id", s.ToString());
                    w.WriteStartElement("data");
                    w.WriteAttributeString("key", "node");
                    w.WriteStartElement("ShapeNode", Y);
                    w.WriteStartElement("Geometry", Y);
                    w.WriteAttributeString("width", "160");
                    w.WriteAttributeString("height", "40");
                    w.WriteEndElement();
                    w.WriteElementString("NodeLabel", Y, s.ToString());
                    w.WriteStartElement("Shape", Y);
                    w.WriteAttributeString("type", Equals(s, initialState) ? "ellipse" : "roundrectangle");
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                foreach (var t in transitions)
                {
                    w.WriteStartElement("edge");
                    w.WriteAttributeString("source", t.Source.ToString());
                    w.WriteAttributeString("target", t.Target.ToString());
                    w.WriteStartElement("data");
                    w.WriteAttributeString("key", "edge");
                    w.WriteStartElement("PolyLineEdge", Y);
                    w.WriteStartElement("Arrows", Y);
                    w.WriteAttributeString("source", "none");
                    w.WriteAttributeString("target", "standard");
                    w.WriteEndElement();
                    w.WriteElementString("EdgeLabel", Y, t.Event + (t.ActionName == null ? "" : " / " + t.ActionName));
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndDocument();
            }
        }
    }
}
