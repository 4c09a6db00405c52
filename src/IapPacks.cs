using System;
using System.Collections.Generic;
using VALVATOR;

/// <summary>
/// One pack of the SDK's pack list (VALVATORDataManager.GetIAPuPacks): the store product id and
/// what buying it grants.
/// </summary>
[Serializable]
public class IapPacks
{
    public string id;
    public List<Item> items;
}
