/*
 * Maps AdManagerDescription to JSON and back, adding game_id, test_mode and available on top of
 * the fields the base serializer writes.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Ads
{
	public sealed class AdManagerDescriptionSerializer : DescriptionSerializerJson<AdManagerDescription>
	{
		public AdManagerDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
		{
		}

		protected override SerializeDataJson OnSerialize(AdManagerDescription target)
		{
			SerializeDataJson data = base.OnSerialize(target);

			data["game_id"] = target.GameId;
			data["test_mode"] = target.TestMode;
			data["available"] = target.Available;

			return data;
		}
		
		protected override void OnDeserialize(AdManagerDescription target, SerializeDataJson data)
		{
			base.OnDeserialize(target, data);
			
			// Missing keys fall back to an empty game id and false flags, so a file without
			// available leaves ads never ready.
			target.GameId = data.TryGet("game_id", string.Empty);
			target.TestMode = data.TryGet("test_mode", false);
			target.Available = data.TryGet("available", false);
		}
	}
}
