/*
 * Checks that WSAchieveWayInfoContainer.LoadData turns XML item attributes into prototypes looked
 * up by id, and returns null for malformed XML or a null asset.
 */
using UnityEngine;
using Xunit;

// Job "load a config file": a WS* container's LoadData over an XML text
public class ConfigLoadTests
{
    [Fact]
    public void LoadDataReadsEachRecordWithItsValues()
    {
        // Item 8 has no value attributes, so it shows the defaults: zero and an empty array.
        var xml = new TextAsset("<list><item id=\"7\" type=\"2\" value1=\"1001\" value2=\"3|4|5\" value3=\"Stage\"/>"
            + "<item id=\"8\" type=\"1\"/></list>");

        WSAchieveWayInfoContainer container = WSAchieveWayInfoContainer.LoadData(xml);

        Assert.Equal(2, container._prototypeList.Count);
        WSAchieveWayInfo way = container.GetPrototype(7);
        Assert.Equal(2, way._type);
        Assert.Equal(1001, way._value1);
        // The pipe-separated text "3|4|5" becomes the array 3, 4, 5.
        Assert.Equal(new[] { 3, 4, 5 }, way._value2);
        Assert.Equal("Stage", way._value3);
        WSAchieveWayInfo bare = container.GetPrototype(8);
        Assert.Equal(0, bare._value1);
        Assert.Empty(bare._value2);
        // No item has id 9.
        Assert.Null(container.GetPrototype(9));
    }

    [Fact]
    public void LoadDataGivesNullOnMalformedOrMissingText()
    {
        // The item element is never closed.
        Assert.Null(WSAchieveWayInfoContainer.LoadData(new TextAsset("<list><item id=\"7\"></list>")));
        Assert.Null(WSAchieveWayInfoContainer.LoadData(null));
    }
}
