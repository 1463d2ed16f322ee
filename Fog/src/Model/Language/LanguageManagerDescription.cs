/*
 * Settings for LanguageManager, stored as language_manager: the active language code, which
 * defaults to "en", and a map from language code to the path of its text file.
 */
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Factory;
using Fog.Model.Paths;

namespace Fog.Model.Language
{
	[SerializeType("language_manager")]
	public sealed class LanguageManagerDescription : ManagerElementDescription
	{
		public string Language { get; set; } = "en";
		public CollectionDictionary<string, PathDescription> Texts { get; } = new CollectionDictionary<string, PathDescription>();

		public LanguageManagerDescription() : base(typeof(LanguageManager))
		{

		}

		public override IManagerElement Build(IManager manager)
		{
			return new LanguageManager(manager, this);
		}

		/// <summary>
		/// Looks the language up on the registered LanguageManager's description rather than on
		/// this instance.
		/// </summary>
		public PathDescription GetTextDescription(IManager manager)
		{
			return Texts[manager.Get<LanguageManager>().Description.Language];
		}
	}
}
