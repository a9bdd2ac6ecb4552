using UnityEngine;
public class WSSoulChipInfo:WSItemShared
{
    public int _id;//'编号',
    public int _itemId;//'对应龙珠道具id',
    public int _soulChipType;//'碎片类型',
    public int _value;//'属性值',

}
