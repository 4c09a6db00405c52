/*
 * Holds one sheet of ShopSoftCurrencyPacksBalancingData rows as a Unity asset, along with its
 * sheet and worksheet names. Each row carries an id, name, description, image name, and integer
 * amount and price. OnEnable turns a missing row array into an empty one, so lookups on a fresh
 * asset find nothing instead of failing.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopSoftCurrencyPacksBalancing : ScriptableObject, IBalancingSheet<ShopSoftCurrencyPacksBalancingData>
{
    /// <summary>
    /// Exposed both as this field and through DataArray; both refer to the same array.
    /// </summary>
    public ShopSoftCurrencyPacksBalancingData[] dataArray;

    /// <summary>
    /// Serialized with the asset but hidden in the inspector.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public ShopSoftCurrencyPacksBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        // Covers only the null case; an array that already exists is left untouched.
        if(dataArray == null)
        {
            dataArray = new ShopSoftCurrencyPacksBalancingData[0];
        }
    }
}

[Serializable]
public class ShopSoftCurrencyPacksBalancingData
{
    [SerializeField]
	private int id;

    [SerializeField]
	private string name;

    [SerializeField]
	private string description;

    [SerializeField]
	private string image;

    /// <summary>
    /// Whole numbers only; fractional values cannot be stored here.
    /// </summary>
    [SerializeField]
	private int amount;

    /// <summary>
    /// An int, unlike the float proposedprice on IAP rows.
    /// </summary>
    [SerializeField]
	private int price;

    public int ID
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    public string Description
    {
        get
        {
            return description;
        }

        set
        {
            description = value;
        }
    }

    public string Image
    {
        get
        {
            return image;
        }

        set
        {
            image = value;
        }
    }

    /// <summary>
    /// Plain accessor; nothing here clamps or validates the value, so negatives are stored as
    /// given.
    /// </summary>
    public int Amount
    {
        get
        {
            return amount;
        }

        set
        {
            amount = value;
        }
    }

    public int Price
    {
        get
        {
            return price;
        }

        set
        {
            price = value;
        }
    }
}
