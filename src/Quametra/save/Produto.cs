/*
 * Keeps saved store purchase records in two lists, one for Google and one for Apple, and finds a
 * record by transaction ID with a linear scan.
 */
using System.Collections.Generic;

using Quametra.kawaiideathudesu.idol;
using System;

namespace Quametra.save
{
    [Serializable]
    public class Produto
    {
        public List<GoogleProduto> google;
        public List<AppleProduto> apple;
        public Produto()
        {
            this.google = new List<GoogleProduto>();
            this.apple = new List<AppleProduto>();
        }
        public GoogleProduto verificarProdutoNaListaGoogle(string transactionID)
        {
            foreach (var p in google)
            {
                if (p.transactionID == transactionID) { return p; }
            }
            // When nothing matches, a new object that is not in the list is returned instead of
            // null. With duplicate IDs, the first listed record wins.
            return new GoogleProduto();
        }
        public AppleProduto verificarProdutoNalistaIOS(string transactionId)
        {
            foreach (var p in apple)
            {
                if (p.transactionID == transactionId) { return p; }
            }
            // A miss is handled the same way as in the Google lookup.
            return new AppleProduto();
        }
    }
}
