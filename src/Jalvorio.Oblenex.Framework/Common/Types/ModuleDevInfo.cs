/*
 * Gathers a module's name, icon, image URL and a list of developers, which AddDeveloper keeps in
 * ascending DevName order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Jalvorio.Oblenex.Common.Types
{
    public class ModuleDevInfo
    {
        public string ModuleName;
        public Image ModuleIcon;
        public string ModuleImageUrl;
        public List<Developer> DevList;

        public ModuleDevInfo()
        {
            DevList = new List<Developer>();
        }

        /// <summary>
        /// Inserts the new entry before the first one whose name is not smaller, so it goes ahead
        /// of any equal names. If every existing name is smaller, it appends at the end. For
        /// example, with [B, D], adding C inserts at index 1 and adding E appends. The count is
        /// captured first, and the Insert or Add always ends the loop.
        /// </summary>
        public void AddDeveloper(Developer DevInfo)
        {
            if (DevList.Count == 0)
            {
                DevList.Add(DevInfo);
            }
            else
            {
                int c = DevList.Count;
                for (int i = 0; i < c; i++)
                {
                    if (DevInfo.DevName.CompareTo(DevList[i].DevName) > 0)
                    {
                        if (i == c - 1)
                        { DevList.Add(DevInfo); }
                        else
                        { continue; }
                    }
                    else
                    {
                        DevList.Insert(i, DevInfo);
                        break;
                    }
                }
            }
        }
    }
}
