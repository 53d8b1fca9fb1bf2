/*
 * Static balance constants and formulas for animal kinds keyed by name strings such as "pig" or
 * "elephant3". Sale value, evolution time, damage and coin rate grow with level. Most of them step
 * every three levels through the integer division (lv-1)/3. Getprice alone reads game state: it
 * walks Gamecontroller.cl.listAnimal and weights owned animals by level to raise the buy price.
 * GetPriceSale, GetTimeEvolution and GetCps fall back to pig values for names they do not list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pet : MonoBehaviour{
    public static int maxlv = 21;
    public static int maxcote = 7;
    public static int numPet = 10;
    public static int maxPet = 30;
    public static float rangeCote = 50f;
    public static float rateLvup = 4f;  //Tang thoi gian nang cap
    public static float rateLv = 1.2f;  //Tang thoi gian nang cap
    public static int timeLevelUpPig = 60;  //Time Nang Cap Cho 
    public static int timeLevelUpCow = 72;
    public static int timeLevelUpElephant = 124;
    public static int timeLevelUpElephant2 = 103;
    public static int timeLevelUpElephant3 = 149;
    public static int timeLevelUpLion = 86;
    public static int timeLevelUpLion2 = 103;
    public static int timeLevelUpCat = 149;
    public static int timeLevelUpDog = 86;
    public static int timeLevelUpGiraffe = 86;


    public static float ratePrice = 1.5f; //Tang gia con cho

    public static float downRate = 0.5f;
    public static float rateSale = 1.3f; ////gia ban moi con cho

    public static long defaultPricePig = 100;  //Gia con cho bi khi mua
    public static long defaultPriceCow = 156;  //Gia con bo khi mua
    public static long defaultPriceMonster = 589;
    public static long defaultPriceMonster2 = 912;
    public static long defaultPriceElephant = 2225;  //Gia voi khi Mua
    public static long defaultPriceElephant2 = 1428;
    public static long defaultPriceElephant3 = 3448;
    public static long defaultPriceDog = 378; 
    public static long defaultPriceCat = 5400; 
    public static long defaultPriceGiraffe = 243;

    public static int defaultPriceDragon = 10;
    public static int ratePriceDragon = 2;

    public static float defaultGpsCat = 0.01f; //gps của mèo
    public static float rateGpsCat = 1.2f;


    public static float defaultCppPig =20f;  //Coin 1 giay lev1 cua 
    public static float cppLvPig = 5f;
    public static float rateCppLevel = 5f;

    public static float defaultCppCow = 40f;  //Coin 1 giay lev1 cua 
    public static float cppLvCow = 5f;

    public static int healthLion = 5;
    public static int healthElephant = 7;
    public static int healthElephant3 = 10;

    public static long coin;
    public static int gem;
    public static int defaultPig;
    public static int defaultCow;
    public static int defaultLion;
    public static int defaultElephant;
    public static int defaultDog;
    public static int defaultGiraffe;
    public static int defaultElephant3;
    public static int defaultCat;

    static Dictionary<string, int> ps;
    /// <summary>
    /// Base price times 2 for each full three levels, times rateSale^(lv-1). Pig lv 4: 2 * 100 *
    /// 1.3^3 = 439.4, truncated to 439. lion uses defaultPriceMonster, and names not listed,
    /// including lion2, use the pig price.
    /// </summary>
    public static long GetPriceSale(int lv,string name)
    {
        long ra =  defaultPricePig;
        if(name =="pig")
        {
            ra = defaultPricePig;
        }
        if (name == "cow")
        {
            ra = defaultPriceCow;
        }
        if (name == "lion")
        {
            ra = defaultPriceMonster;
        }
        if (name == "elephant")
        {
            ra = defaultPriceElephant;
        }
        if (name == "dog")
        {
            ra = defaultPriceDog;
        }
        if (name == "giraffe")
        {
            ra = defaultPriceGiraffe;
        }
        if (name == "cat")
        {
            ra = defaultPriceCat;
        }

        if (name == "elephant2")
        {
            ra = defaultPriceElephant2;
        }
        if (name == "elephant3")
        {
            ra = defaultPriceElephant3;
        }
        if (name == "monster2")
        {
            ra = defaultPriceMonster2;
        }
        return (long)(Mathf.Pow(2, (lv - 1) / 3)* ra * Mathf.Pow(rateSale, lv - 1));
    }
    public static int GetDame(int lv,string name)
    {
        // Damage rises by one every three levels: lv 1 to 3 give 1, lv 4 to 6 give 2. The name
        // argument is not used.
        return(lv+2)/3;
    }
    /// <summary>
    /// Level times a per-kind multiplier. elephant2 and lion use 5, elephant and lion2 use 7, and
    /// every other name uses 10. A lv 3 lion has 15.
    /// </summary>
    public static int Gethealth(int lv, string name)
    {
        if (name == "elephant2" || name == "lion")
        return lv * healthLion;
        if (name == "elephant" || name == "lion2")
        return lv * healthElephant;
        return lv * healthElephant3;
    }
    /// <summary>
    /// Each drop of three levels multiplies by rateLvup (4), and each remaining level multiplies by
    /// rateLv (1.2), truncating to int at every step. Pig lv 5: lv 2 = (int)(60*1.2) = 72, then lv
    /// 5 = 72*4 = 288. Levels below 2 return the base time.
    /// </summary>
    public static int GetTimeEvolution(int lv,string name){
        if (lv >=4)
        {
            return (int)(GetTimeEvolution(lv-3,name) * rateLvup);
        }
        if (lv > 1)
        {
            return (int)(GetTimeEvolution(lv - 1, name) * rateLv);
        }
        switch (name)
        {
            case "pig":
                return timeLevelUpPig;
            case "cow":
                return timeLevelUpCow;
            case "elephant":
                return timeLevelUpElephant;
            case "elephant2":
                return timeLevelUpElephant2;
            case "elephant3":
                return timeLevelUpElephant3;
            case "lion":
                return timeLevelUpLion;
            case "lion2":
                return timeLevelUpLion2;
            case "cat":
                return timeLevelUpCat;
            case "dog":
                return timeLevelUpDog;
            case "giraffe":
                return timeLevelUpGiraffe;
        }
        return timeLevelUpPig;
    }
    public static int GetCote(float rX)
    {
        // Maps an x position to a pen index for pens 50 units wide. x 0 gives 0, x 60 gives 1 and
        // x 75 gives 2. The int cast truncates toward zero, so x slightly below -25 also gives 0.
        return (int)((rX + 25f) / 50f);
    }
    /// <summary>
    /// lv 1 is the base rate, lv 2 and 3 each add the per-level bonus, and higher levels multiply
    /// the value three levels down by rateCppLevel. Cow lv 5: lv 2 = 40+5 = 45, then lv 5 = 45*5 =
    /// 225. lv must be at least 1 for the recursion to reach lv 1.
    /// </summary>
    public static float GetCps(string name, int lv)
    {
        if (lv == 1)
        {
            if (name == "pig")
                return defaultCppPig;
            if (name == "cow")
                return defaultCppCow;
            return defaultCppPig;
        }
        if (lv == 3 || lv == 2)
        {
            if (name == "pig")
                return GetCps(name, lv - 1) + cppLvPig;
            if (name == "cow")
                return GetCps(name, lv - 1) + cppLvCow;
            return GetCps(name, lv - 1) + cppLvPig;
        }
        return GetCps(name, lv - 3) * rateCppLevel;
    }
    /// <summary>
    /// defaultGpsCat times rateGpsCat^(lv-1), computed recursively: lv 3 gives 0.01 * 1.44 =
    /// 0.0144.
    /// </summary>
    public static float GetGps(int lv)
    {
        if (lv == 1)
        {
            return defaultGpsCat;
        }
        return GetGps(lv-1)*rateGpsCat;
    }
    /// <summary>
    /// The buy price rises with what is already owned. Each owned animal adds 1.5^((lv-1)/3) to its
    /// kind's slot in n, and elephant3 uses base 2 instead. So a lv 1 animal counts 1 and a lv 4
    /// one counts 1.5. A name not listed keeps ra at 0 and returns 0.
    /// </summary>
    public static long Getprice(string name)
    {
        long ra = 0;
        float count = 0;
        float[] n = new float[numPet];
        foreach (GameObject gg in Gamecontroller.cl.listAnimal)
        {
            if (gg.GetComponent<Animal>().name == "pig"){
                n[0] +=Mathf.Pow(1.5f,(gg.GetComponent<Animal>().lv-1)/3);
            }
            else
            if (gg.GetComponent<Animal>().name == "cow")
            {
                n[1] += Mathf.Pow(1.5f, (gg.GetComponent<Animal>().lv - 1) / 3);
            }
            else
            if (gg.GetComponent<Animal>().name == "lion")
            {
                n[2] += Mathf.Pow(1.5f, (gg.GetComponent<Animal>().lv - 1) / 3);
            }
            else
            if (gg.GetComponent<Animal>().name == "elephant")
            {
                n[3] += Mathf.Pow(1.5f, (gg.GetComponent<Animal>().lv - 1) / 3);
            }
            else if (gg.GetComponent<Animal>().name == "dog")
            {
                n[4] += Mathf.Pow(1.5f, (gg.GetComponent<Animal>().lv - 1) / 3);
            }
            else if (gg.GetComponent<Animal>().name == "giraffe")
            {
                n[5] += Mathf.Pow(1.5f, (gg.GetComponent<Animal>().lv - 1) / 3);
            }
            else if (gg.GetComponent<Animal>().name == "cat")
            {
                n[6] += Mathf.Pow(1.5f, (gg.GetComponent<Animal>().lv - 1) / 3);
            }
            else
            if (gg.GetComponent<Animal>().name == "lion2")
            {
                n[7] += Mathf.Pow(1.5f, (gg.GetComponent<Animal>().lv - 1) / 3);
            }
            else
            if (gg.GetComponent<Animal>().name == "elephant2")
            {
                n[8] += Mathf.Pow(1.5f, (gg.GetComponent<Animal>().lv - 1) / 3);
            }
            if (gg.GetComponent<Animal>().name == "elephant3")
            {
                n[9] += Mathf.Pow(2, (gg.GetComponent<Animal>().lv - 1 )/ 3);
            }
        }
        if (name == "pig")
        {
            ra = defaultPricePig;
            count= n[0]  ;
        }

        else if (name == "cow")
        {
            ra = defaultPriceCow;
            count = n[1] ;
        }
        else if (name == "lion")
        {
            ra = defaultPriceMonster;
            count = n[2]  ;
        }
        else if (name == "elephant")
        {
            ra = defaultPriceElephant;
            count = n[3] ;
        }
        else if (name == "dog")
        {
            ra = defaultPriceDog;
            count = n[4] ;
        }
        else if (name == "giraffe")
        {
            ra = defaultPriceGiraffe;
            count = n[5];
        }
        else if (name == "cat")
        {
            ra = defaultPriceCat;
            count = n[6] ;
        }
        else if (name == "lion2")
        {
            ra = defaultPriceMonster2;
            count = n[7] ;
        }
        else if (name == "elephant2")
        { 
            ra = defaultPriceElephant2;
            count = n[8] ;
        }
         else if (name == "elephant3")
        {
            ra = defaultPriceElephant3;
            count = n[9] ;
        }
        // lion2 and elephant3 are priced linearly instead. lion2 costs the truncated weighted
        // count plus 3, and elephant3 costs count*2+10, so two lv 1 elephant3 make the next cost
        // 14.
        if (name == "lion2" || name == "elephant3")
        {
            if (name == "lion2")
            {
                ra = (long)(count + 3);
            }
            else { ra = (long)(count * ratePriceDragon +defaultPriceDragon); }
            return ra;
        }
        // Other kinds cost base * 1.5^(sqrt count). A pig with four lv 1 pigs owned costs 100 *
        // 1.5^2 = 225, and with none owned it costs the base 100.
        ra = (long)(ra * Mathf.Pow(ratePrice, Mathf.Pow(count,downRate)));
        return ra;
    }
}
