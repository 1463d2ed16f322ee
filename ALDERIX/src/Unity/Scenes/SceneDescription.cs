using ALDERIX.Core.Description;

namespace ALDERIX.Unity.Scenes
{
    public sealed class SceneDescription : DescriptionBase
    {
        /// <summary>
        /// The scene's path as the engine knows it, e.g. "Scenes/ui".
        /// </summary>
        public string ScenePath { get; set; }
    }
}
