/*
 * Holds one sheet of ShopIAPsBalancingData rows as a Unity asset, along with its sheet and
 * worksheet names. Each row stores an id, text fields, an image name, an ItemType array, an
 * IapShopType, a proposed price, a product id, and two int arrays, amount and index. OnEnable
 * replaces a null row array with an empty one. Callers read rows through DataArray.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopIAPsBalancing : ScriptableObject, IBalancingSheet<ShopIAPsBalancingData>
{
    /// <summary>
    /// Same array as DataArray; edits through either are visible through the other.
    /// </summary>
    public ShopIAPsBalancingData[] dataArray;

    /// <summary>
    /// Serialized but hidden in the inspector; defaults to empty when not yet set.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public ShopIAPsBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    private void OnEnable()
    {
        // Guards only the load-time null; a later null assignment through DataArray is kept.
        if(dataArray == null)
        {
            dataArray = new ShopIAPsBalancingData[0];
        }
    }
}

[Serializable]
public class ShopIAPsBalancingData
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
    /// Has no initializer, unlike amount and index, so a row built in code starts with a null array
    /// here.
    /// </summary>
    [SerializeField]
	private ItemType[] itemtype;

    [SerializeField]
	private IapShopType iapshoptype;

    /// <summary>
    /// Stored as float, while ShopSoftCurrencyPacksBalancingData keeps its price as int.
    /// </summary>
    [SerializeField]
	private float proposedprice;

    [SerializeField]
	private string productid;

    /// <summary>
    /// Starts empty, not null, so a row built in code can be looped over immediately.
    /// </summary>
    [SerializeField]
	private int[] amount = new int[0];

    /// <summary>
    /// Also starts empty; nothing in this class ties its length to amount or itemtype.
    /// </summary>
    [SerializeField]
	private int[] index = new int[0];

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

    public int[] Amount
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

    /// <summary>
    /// Returns the stored array itself, so changing its elements changes the row.
    /// </summary>
    public ItemType[] ITEMTYPE
    {
        get
        {
            return itemtype;
        }

        set
        {
            itemtype = value;
        }
    }

    public int[] Index
    {
        get
        {
            return index;
        }

        set
        {
            index = value;
        }
    }

    public IapShopType IAPSHOPTYPE
    {
        get
        {
            return iapshoptype;
        }

        set
        {
            iapshoptype = value;
        }
    }

    public float Proposedprice
    {
        get
        {
            return proposedprice;
        }

        set
        {
            proposedprice = value;
        }
    }

    public string Productid
    {
        get
        {
            return productid;
        }

        set
        {
            productid = value;
        }
    }
}
