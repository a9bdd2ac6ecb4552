/*
 * Plain record tying a general id to its pub price, keyed by its own _id.
 */
using UnityEngine;

public class WSPubGeneralInfo
{
    public int _id;
    public int _generalId;
    public int _price;
}
