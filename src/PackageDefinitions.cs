/*
 * Holds a fixed table of seven credit packs, each a dictionary with an id, a credit count and a
 * float sale price.
 */
using System.Collections.Generic;

public class PackageDefinitions
{
    /// <summary>
    /// The field is static and mutable, so every caller shares these same dictionaries. Each id
    /// keeps the literal "{0}" token. Larger packs give more credits per unit of price: 20 for 1.99
    /// is about 10, while 3000 for 199.99 is about 15.
    /// </summary>
    public static List<Dictionary<string, object>> StandardCreditsScheme = new List<Dictionary<string, object>> {
        new Dictionary<string, object>{
            { "id", "{0}_credits1" },
            { "credits", 20 },
            { "sale_price", 1.99f },
        },
        new Dictionary<string, object>{
            { "id", "{0}_credits2" },
            { "credits", 55 },
            { "sale_price", 4.99f },
        },
        new Dictionary<string, object>{
            { "id", "{0}_credits3" },
            { "credits", 120 },
            { "sale_price", 9.99f },
        },
        new Dictionary<string, object>{
            { "id", "{0}_credits4" },
            { "credits", 250 },
            { "sale_price", 19.99f },
        },
        new Dictionary<string, object>{
            { "id", "{0}_credits5" },
            { "credits", 650 },
            { "sale_price", 49.99f },
        },
        new Dictionary<string, object>{
            { "id", "{0}_credits6" },
            { "credits", 1400 },
            { "sale_price", 99.99f },
        },
        new Dictionary<string, object>{
            { "id", "{0}_credits7" },
            { "credits", 3000 },
            { "sale_price", 199.99f },
        },
    };
}
