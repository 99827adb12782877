/*
 * Holds game-wide static state: the pause flag, the speed multiplier, and the nutrition table read
 * from the nutritionList resource. loadNutritionList has to run before FoodGenerator starts or any
 * Food is initialized, because they read foodCount and nutritionList.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;


public static class Global
{
    public static List<int[]> nutritionList;
    public static int foodCount;
    public static bool isPaused;
    public static float speedRate = 1f;
    public static void loadNutritionList()
    {
        TextAsset text = Resources.Load("nutritionList") as TextAsset;
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(text.text);
        XmlNodeList nodes = doc.SelectNodes("/seq/food");

        nutritionList = new List<int[]>();
        foodCount = nodes.Count;
        foreach (XmlNode node in nodes)
        {
            if (node.Name == "food")
            {
                // The first child of each food node is skipped and the rest are parsed as ints. A
                // node with 9 children gives 8 values, at indexes 0 to 7. Any text that is not an
                // integer makes int.Parse throw.
                int[] value = new int[node.ChildNodes.Count - 1];
                for (int i = 0; i < value.Length; i++)
                {
                    value[i] = int.Parse(node.ChildNodes[i + 1].InnerText);
                }
                nutritionList.Add(value);
            }
        }
    }
}
