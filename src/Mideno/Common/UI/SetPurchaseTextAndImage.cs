/*
 * Fills a seven-day reward strip from the national-day daily entries. The first six children of
 * this object each get an "x"-prefixed count and a sprite matching the reward type. The seventh
 * entry goes to an object found by the name day7, which uses a different child layout.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


namespace Mideno.Common.UI
{
    public class setPurchaseTextAndImage : MonoBehaviour
    {
        /// <summary>
        /// Last type name handled; it is only used inside setImageAndTextToGameObject.
        /// </summary>
        string type;
        public Sprite coins;
        public Sprite diamond;
        public Sprite energypotion;
        public Sprite maxpotion;
        public Sprite ticket;

        // Use this for initialization
        void Start()
        {

            // Runs once at Start, so the national-day data must already be loaded by then.
            setImageAndText();
        }

        // Update is called once per frame
        void Update()
        {

        }

        void setImageAndText()
        {
            // Indexes 0 to 6 are read, so the list must hold at least seven entries and this
            // object at least six children.
            List<MidenoNationalDayLoginData> packs = MidenoSingleton<MidenoNationalDayData>.Instance.midenoNationalDayCusumeData;
            Debug.Log("MidenoNationalDayListPack count:" + packs.Count);
            for (int i = 0; i < 6; i++)
            {
                Debug.Log("Nom :" + i);
                setImageAndTextToGameObject(packs[i], i);
            }
            setTheSevenDayTextAndImage(packs[6]);
        }

        void setImageAndTextToGameObject(MidenoNationalDayLoginData pack, int index)
        {
            // Per-day layout: child 1 holds the count Text and child 2 the icon Image.
            transform.GetChild(index).GetChild(1).GetComponent<Text>().text = "x" + pack.count;

            type = pack.type.ToString();

            // Matches enum names as strings. A type not listed here leaves the prefab's own sprite
            // in place.
            if (type == "Coins")
            {
                transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = coins;
            }
            if (type == "Diamonds")
            {
                transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = diamond;
            }
            if (type == "FoodPotionEnergy")
            {
                transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = energypotion;
            }
            if (type == "FoodPotionMax")
            {
                transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = maxpotion;
            }
            if (type == "Ticket")
            {
                transform.GetChild(index).GetChild(2).GetComponent<Image>().sprite = ticket;
            }
        }
        void setTheSevenDayTextAndImage(MidenoNationalDayLoginData pack)
        {
            // day7 is looked up by name in the scene on each access. Its layout is swapped: child
            // 2 is the Text and child 1 the Image. The count has no "x" prefix here.
            GameObject.Find("day7").transform.GetChild(2).GetComponent<Text>().text = pack.count + "";
            string packType = pack.type.ToString();
            // Only Coins, Diamonds and Ticket have a sprite here; the potion types keep the
            // existing image.
            if (packType == "Coins")
            {
                GameObject.Find("day7").transform.GetChild(1).GetComponent<Image>().sprite = coins;
            }
            if (packType== "Diamonds")
            {
                GameObject.Find("day7").transform.GetChild(1).GetComponent<Image>().sprite = diamond;
            }
            

            if (packType == "Ticket")
            {
                GameObject.Find("day7").transform.GetChild(1).GetComponent<Image>().sprite = ticket;
            }
        }
    }

}
