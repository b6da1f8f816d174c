/*
 * Tutorial arrow targets are numbered from 0, and _End comes after the last one.
 */
using UnityEngine;
public enum eTuto_Arrow_Type
{
    table, 
    food,
    foodEnd,
    magicGuide,
    coinGuide,
    cashGuide,
    heartGuide,
    shop,
    shopBuy,
    ok,
    candy,
    candyOk,
    interior,
    _End

};
