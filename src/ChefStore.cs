/*
 * Holds a store's recipes, each built from a cook ID and its row in the cook attribute table, and
 * hands them out by position, returning null for an empty list or an index at or past the end.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChefStore
{
    public int m_ID; //ID가 체프의 uid 
    public string m_Name;
    public string m_Desc;

    private List<Add_Recipe> m_List = new List<Add_Recipe>();

    public ChefStore()
    {

    }

    public void Add_Recipe(int _Cook_ID , int _Chef_ID)
    {
        Add_Recipe pAr = new Add_Recipe(_Cook_ID, csvLoader.m_cook_add_attribute.GetData(_Cook_ID));
        m_List.Add(pAr);
    }

    public Add_Recipe Get_Recipe(int _index)
    {
        if (m_List.Count ==0)
        {
            return null;
        }
        else
        {
            if (_index >=  m_List.Count)
            {
                return null;
            }
        }

        return m_List[_index] ;
    }

}
