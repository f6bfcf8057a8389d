/*
 * Builds one Balance per currency category from a balance JSON reply, splitting each category's
 * currencies into a free amount and a paid amount for the running platform.
 */
using System.Collections;

using UnityEngine;

using Gallerex.GALLANO;


namespace Gallerex.Impl {

    public class BalanceDTO : BaseDTO
    {
        Balance[] balances;

        /// <summary>
        /// Parses the JSON itself rather than through Update; on an error status the error field is
        /// filled and Balances stays null.
        /// </summary>
        public BalanceDTO( string json )
        {
            deserializedData = (IDictionary)Json.Deserialize( json );
            if ( !isOK() )
            {
                return;
            }

            balances = new Balance[((IList)deserializedData["currency_categories"]).Count];

            // index starts at -1 and is incremented first, so the array slots follow the order of
            // the categories.
            int index = -1;
            foreach ( IDictionary category in (IList)deserializedData["currency_categories"] )
            {
                index++;
                long categoryId = (long)category["currency_category_id"];
                balances[index] = new Balance();

                foreach ( IDictionary currency in (IList)category["currencies"] )
                {
                    long currencyId = (long)currency["currency_id"];
                    long balance = (long)currency["currency_balance"];
                    // Free currency is always taken; of the two paid currencies, only the one for
                    // Settings.TargetPlatform is kept. On Android, a category with IDs 1 and 3
                    // gets both free and charge set, while an ID 2 amount is skipped; unknown IDs
                    // are ignored.
                    switch ( currencyId )//1:無料 2:iPhone 3:android
                    {
                        case ENV.CURRENCY_FREE:
                            balances[index].free = balance;
                            break;

                        case ENV.CURRENCY_IPHONE:
                            if ( Settings.TargetPlatform == RuntimePlatform.IPhonePlayer )
                            {
                                balances[index].charge = balance;
                            }
                            break;

                        case ENV.CURRENCY_ANDROID:
                            if ( Settings.TargetPlatform == RuntimePlatform.Android )
                            {
                                balances[index].charge = balance;
                            }
                            break;
                    }
                }
         
            }
           

        }

        public Balance[] Balances
        {
            get
            {
                return balances;
            }
        }
    }

}
