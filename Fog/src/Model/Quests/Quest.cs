/*
 * Runtime quest that builds live Line objects from its description's line table on demand and
 * keeps only the most recent ones. Next looks up a line by key, builds and initializes it, appends
 * it, and drops the oldest line if the list grows past MaxLines. Uninitializing the quest
 * uninitializes and clears every line it holds.
 */
using System;
using System.Linq;
using Fog.Model.Lines;
using Fog.Model.Stories;
using ALDERIX.Core.Collections;
using ALDERIX.Ecs.Entity;
using ALDERIX.Core.Manager;
using UnityEngine;

namespace Fog.Model.Quests
{
    public sealed class Quest : Entity<QuestDescription>
    {
        public CollectionList<Line> Lines { get; } = new CollectionList<Line>();
        /// <summary>
        /// With the default of 15, a 16th line added through Next causes the first line to be
        /// uninitialized and removed, leaving 15.
        /// </summary>
        public int MaxLines { get; set; } = 15;

        public Quest(IManager manager, QuestDescription description) : base(manager, description)
        {
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            for (int i = 0; i < Lines.Count; i++)
            {
                Lines[i].Uninitialize();
            }

            Lines.Clear();
        }

        public void First()
        {
            // Starts from the first entry of the description's line table. Enumerable.First throws
            // if that table is empty.
            Next(Description.Lines.First().Key);
        }

        public void Next(string key)
        {
            if (!Description.Lines.AsDictionary().ContainsKey(key))
            {
                throw new Exception(string.Format("Quest: specified line not found: '{0}'.", key));
            }

            LineDescription lineDescription = Description.Lines[key];
            Line line = lineDescription.Build<Line>(Manager);

            line.Initialize();

            Lines.Add(line);

            TrimLines();
        }

        public void TrimLines()
        {
            // Removes one line per call, which is enough while lines arrive one at a time through
            // Next.
            if (Lines.Count > MaxLines)
            {
                Lines[0].Uninitialize();
                Lines.RemoveAt(0);
            }
        }
    }
}
