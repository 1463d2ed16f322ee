/*
 * Checks that LineDescriptionSerializer reads each line component kind into its typed description
 * and writes it back as the same text. Test JSON uses single quotes: Read swaps them for double
 * quotes before parsing, and Write swaps them back so output compares directly with the constants.
 * The three tests cover a full round trip, the defaults used for missing keys, and a text
 * description's colour.
 */
using System.Linq;
using ALDERIX.Core.Serialize.Json;
using ALDERIX.Ecs.Value.Comparer;
using ALDERIX.Ecs.Value.Operator;
using Fog.Model.Lines;
using Fog.Model.Lines.Component;
using Fog.Model.Texts;
using UnityEngine;
using Xunit;

public class LineSerializerTests
{
    /// <summary>
    /// The factories come from the item manager's assembly, which lets each "type" key such as
    /// 'line_choose' resolve to its description class.
    /// </summary>
    private readonly LineDescriptionSerializer m_serializer = new LineDescriptionSerializer(FogGame.Factories());

    private LineDescription Read(string json)
    {
        var line = new LineDescription();
        // "l" becomes the line's Id, which the first test checks.
        m_serializer.Deserialize(line, new SerializeDataJson("l", json.Replace('\'', '"')));
        return line;
    }

    private string Write(LineDescription line)
    {
        // The quote swap reverses the one in Read, so the result can be compared with a
        // single-quoted constant.
        return FogGame.ToText(m_serializer.Serialize(line)).Replace('"', '\'');
    }

    // Written in the order the serializers write, so reading and writing back gives the same text.
    private const string Every = "{'components':{'text':{'type':'line_text','text':'t'},'next':{'type':'line_next','line':'b','auto':true}," +
        "'choose':{'type':'line_choose','selected_item':'y','items':{'y':{'line':'b','text':'tb','remove_item':'key'},'x':{'line':'a','text':'ta'}}}," +
        "'points':{'type':'line_points','modifiers':{'m':{'type':'points_modify','name':'good','value':2,'operator':3},'s':{'type':'points_set','name':'bad','value':0.5}}}," +
        "'np':{'type':'line_next_points','line':'c','comparers':{'k':{'type':'points_compare','line':'d','name':'good','value':3,'comparer':5}}}," +
        "'ni':{'type':'line_next_item','line':'e','comparers':{'k':{'line':'f','item':'key'}}},'add':{'type':'line_inventory_add','item':'key'}," +
        "'rem':{'type':'line_inventory_remove','item':'lantern'},'bg':{'type':'line_background','background':'gate'},'ad':{'type':'line_ad','wait':3}," +
        "'tq':{'type':'line_to_quests','delay':0.5},'st':{'type':'line_story','story':'story_1'}},'line_type':'choose'}";

    [Fact]
    public void EveryLineComponentKindIsReadAsItsTypeAndWrittenBackUnchanged()
    {
        LineDescription line = Read(Every);
        var choose = line.Components.Get<LineChooseDescription>("choose");
        // Modifiers holds the base description type, so the "m" entry is cast to the points_modify
        // kind to reach its Operator.
        var modify = (LinePointsModifyDescription)line.Components.Get<LinePointsDescription>("points").Modifiers.Get("m");

        Assert.Equal(("l", "choose", "y", "key"), (line.Id, line.LineType, choose.SelectedItem, choose.Items.Get("y").RemoveItem));
        // Items keep the order of the text, y before x, rather than being sorted by key.
        Assert.Equal(new[] { "y", "x" }, choose.Items.Select(pair => pair.Key));
        // The number 3 under 'operator' reads back as Divide.
        Assert.Equal((ValueOperatorType.Divide, 2f), (modify.Operator, modify.Value));
        // The number 5 under 'comparer' reads back as GreaterOrEqual.
        Assert.Equal(ValueComparerType.GreaterOrEqual, line.Components.Get<LineNextByPointDescription>("np").Comparers.Get("k").Comparer);
        LineNextByItemComparerDescription item = line.Components.Get<LineNextByItemDescription>("ni").Comparers.Get("k");
        Assert.Equal(("f", "key"), (item.Line, item.Item));
        Assert.Equal((0.5f, 3f), (line.Components.Get<LineToQuestsDescription>("tq").Delay, line.Components.Get<LineAdDescription>("ad").Wait));
        // The written text matches character for character only because Every lists keys in the
        // serializers' own order.
        Assert.Equal(Every, Write(line));
    }

    [Fact]
    public void MissingKeysFallBackAndUnsetOptionalKeysAreNotWritten()
    {
        LineDescription line = Read("{'components':{'n':{'type':'line_next'},'a':{'type':'line_ad'},'q':{'type':'line_to_quests'}," +
            "'p':{'type':'line_points','modifiers':{'m':{'type':'points_modify'}}},'c':{'type':'line_next_points','comparers':{'k':{'type':'points_compare'}}}," +
            "'h':{'type':'line_choose','items':{'x':{}}},'t':{'type':'line_text'}}}");

        // Missing numbers come back as defaults: line_next line '0', line_ad wait 5,
        // line_to_quests delay 1. Missing strings become empty. 'auto', 'selected_item' and
        // 'remove_item' stay unwritten while unset, but 'line_type' is always written.
        Assert.Equal("{'components':{'n':{'type':'line_next','line':'0'},'a':{'type':'line_ad','wait':5},'q':{'type':'line_to_quests','delay':1}," +
            "'p':{'type':'line_points','modifiers':{'m':{'type':'points_modify','name':'','value':0,'operator':0}}}," +
            "'c':{'type':'line_next_points','line':'','comparers':{'k':{'type':'points_compare','line':'','name':'','value':0,'comparer':0}}}," +
            "'h':{'type':'line_choose','items':{'x':{'line':'','text':''}}},'t':{'type':'line_text','text':''}},'line_type':''}", Write(line));
        // With no 'auto' key, Auto is false, and the false value is not written either.
        Assert.False(line.Components.Get<LineNextDescription>("n").Auto);
        Assert.Equal("", line.Components.Get<LineChooseDescription>("h").SelectedItem);
    }

    [Fact]
    public void ATextsOwnColourIsWrittenSoThatItReadsBack()
    {
        var serializer = new TextDescriptionSerializer(FogGame.Factories());
        var text = new TextDescription { Text = "t", Color = new Color(1f, 0f, 0f) };
        var read = new TextDescription();

        // The colour goes through Serialize and then into a fresh description, so it only survives
        // if it is written.
        serializer.Deserialize(read, serializer.Serialize(text));

        Assert.Equal(text.Color, read.Color);
    }
}
