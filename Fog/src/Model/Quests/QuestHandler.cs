/*
 * Callback signature that receives a single Quest argument.
 */
namespace Fog.Model.Quests
{
    public delegate void QuestHandler(Quest quest);
}
