/*
 * Converts LineChooseDescription to JSON and back: an optional selected_item key and an "items"
 * collection whose entries go through LineChooseItemDescriptionSerializer. When reading, new
 * entries are created by ItemDescriptionBuilder.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Core.Builder;

namespace Fog.Model.Lines.Component
{
    public sealed class LineChooseDescriptionSerializer : DescriptionSerializerJson<LineChooseDescription>
    {
        public Builder<LineChooseItemDescription> ItemDescriptionBuilder { get; } = new Builder<LineChooseItemDescription>(() => new LineChooseItemDescription());

        public LineChooseItemDescriptionSerializer ItemDescriptionSerializer { get; }
        
        public LineChooseDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            ItemDescriptionSerializer = new LineChooseItemDescriptionSerializer(factoryManager);
        }

        protected override SerializeDataJson OnSerialize(LineChooseDescription target)
        {
            var data = base.OnSerialize(target);

            // selected_item is written only when set, so a null or empty choice comes back as an
            // empty string, since reading falls back to string.Empty.
            if (string.IsNullOrEmpty(target.SelectedItem) == false)
            {
                data["selected_item"] = target.SelectedItem;
            }
            
            data["items"] = DescriptionSerializerJsonUtility.Serialize(target.Items, "items", ItemDescriptionSerializer);

            return data;
        }

        protected override void OnDeserialize(LineChooseDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);
            
            target.SelectedItem = data.TryGet("selected_item", string.Empty);

            // Clearing before filling makes the JSON replace, not extend, any entries already in
            // the description.
            target.Items.Clear();
            
            DescriptionSerializerJsonUtility.Deserialize(target.Items, data.TryGetData("items"), ItemDescriptionSerializer, ItemDescriptionBuilder);
        }
    }
}
