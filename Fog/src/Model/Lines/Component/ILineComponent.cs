/*
 * Contract for an object whose Execute method acts on a given Quest.
 */
using Fog.Model.Quests;

namespace Fog.Model.Lines.Component
{
    public interface ILineComponent
    {
        void Execute(Quest quest);
    }
}
