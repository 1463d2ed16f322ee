/*
 * Callback signature that receives a single Story argument.
 */
namespace Fog.Model.Stories
{
    public delegate void StoryHandler(Story story);
}
