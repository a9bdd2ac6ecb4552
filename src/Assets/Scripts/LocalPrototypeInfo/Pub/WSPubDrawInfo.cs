/*
 * Plain record for one pub draw option: what is drawn, how many times, and what it costs.
 */
using UnityEngine;

public class WSPubDrawInfo
{
    public int _id;
    public string _name;
    public DrawType _drawType;
    public int _drawCount;
    public DrawCostType _costType;
    public int _costNum;

}
