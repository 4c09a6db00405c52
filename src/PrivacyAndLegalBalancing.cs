/*
 * Defines the asset that stores this sheet's rows with the names of the sheet and worksheet they
 * came from, and the row type itself. The row is a plain serializable class whose four private
 * string fields each sit behind a read-write property, so the importer writes them and other code
 * reads them through DataArray.
 */
using System;
using UnityEngine;

/// <summary>
/// Balancing sheet asset holding the privacy, contact and legal web addresses.
/// </summary>
[Serializable]
public class PrivacyAndLegalBalancing : ScriptableObject, IBalancingSheet<PrivacyAndLegalBalancingData>
{
    /// <summary>
    /// A public field, so Unity serializes it without a SerializeField attribute.
    /// </summary>
    public PrivacyAndLegalBalancingData[] dataArray;

    /// <summary>
    /// Serialized but hidden in the Inspector; both names start empty and are set through SheetName
    /// and WorksheetName.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string sheetName = string.Empty;
    [HideInInspector]
    [SerializeField]
    private string worksheetName = string.Empty;

    public string SheetName { get { return sheetName; } set { sheetName = value; } }
    public string WorksheetName { get { return worksheetName; } set { worksheetName = value; } }

    public PrivacyAndLegalBalancingData[] DataArray { get { return dataArray; } set { dataArray = value; } }

    /// <summary>
    /// When Unity loads or enables the asset, a null array becomes an empty one, so a sheet with no
    /// rows can still be iterated without a null check.
    /// </summary>
    private void OnEnable()
    {
        if(dataArray == null)
        {
            dataArray = new PrivacyAndLegalBalancingData[0];
        }
    }
}

/// <summary>
/// A row of four strings; each field is null until the importer fills it.
/// </summary>
[Serializable]
public class PrivacyAndLegalBalancingData
{
    [SerializeField]
	private string privacyadress;

    [SerializeField]
	private string contactadressandroid;

    [SerializeField]
	private string renrebexhome;

    [SerializeField]
	private string otherscopyright;

    public string Privacyadress
    {
        get
        {
            return privacyadress;
        }

        set
        {
            privacyadress = value;
        }
    }

    public string Contactadressandroid
    {
        get
        {
            return contactadressandroid;
        }

        set
        {
            contactadressandroid = value;
        }
    }

    public string Renrebexhome
    {
        get
        {
            return renrebexhome;
        }

        set
        {
            renrebexhome = value;
        }
    }

    public string Otherscopyright
    {
        get
        {
            return otherscopyright;
        }

        set
        {
            otherscopyright = value;
        }
    }
}
