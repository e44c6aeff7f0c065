using System.Collections.Generic;
using NewAssets.Scripts.UtilScripts;
using UnityEngine;

namespace BattlefieldScripts
{
    public class WarlordTile : MonoBehaviourExt
    {
        public List<UISprite> column1;
        public List<UISprite> column2;
        public List<UISprite> column3;

        /// <summary>
        /// Sets column depths in bands five apart around depth, each later sprite one step higher;
        /// e.g. depth 10 gives column1 5, 6…, column2 10, 11…, column3 15, 16….
        /// </summary>
        public void SetDepth(int depth)
        {
            for (var i = 0; i < column1.Count; i++)
            {
                // A column of more than five sprites reaches into the next column's band.
                column1[i].depth = depth - 5 + i;
            }
            for (var i = 0; i < column2.Count; i++)
            {
                column2[i].depth = depth + i;
            }
            for (var i = 0; i < column3.Count; i++)
            {
                column3[i].depth = depth + 5 + i;
            }
        }
    }
}
