/*
 * Keeps a static buffer of insert tokens fetched in batches from
 * DBCustomProxyClient.CreateInsertToken. GetInsertTokenFromBuffer first starts a refill, then
 * removes and returns the head of the list, or an empty string when the list is empty. The refill
 * is async void, so it runs only until its first await before control returns to the caller.
 * Tokens fetched over the network therefore join the list after the caller has already looked at
 * it. The adding_insert_token flag keeps a new refill from starting while another is still in
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert;
using System.Threading.Tasks;

namespace MDBaaSCommonLib.ProxyClient
{
    public static class ProxyClientInsertUtil
    {
        public static readonly List<string> InsertTokenList = new List<string>();

        public static int BufferMinimumCount { get; set; } = 3;
        public static int CreateBufferCountEachTime { get; set; } = 10;

        private static bool adding_insert_token = false;

        public static readonly string TOKEN_FOR_INSERT_TOKEN_PROXY = "YOUR_INSERT_TOKEN_PROXY_TOKEN";

        /// <summary>
        /// biginsertのトークンを生成するトークンを取得する
        /// </summary>
        public static string GetInsertTokenFromBuffer()
        {
            // Not awaited, so tokens requested by this call are not yet in the list when it is
            // checked below.
            CreateInsertTokenIntoBufferIfNotEnough();

            if (InsertTokenList.Count > 0)
            {
                string first = InsertTokenList[0];
                InsertTokenList.RemoveAt(0);

                return first;
            }
            else
            {
                return string.Empty;
            }
        }

        public static async void CreateInsertTokenIntoBufferIfNotEnough()
        {
            if (adding_insert_token)
            {
                return;
            }

            try
            {
                adding_insert_token = true;

                // With the defaults, a buffer holding 2 tokens is below 3, so 10 more are
                // requested and the list grows to 12 once the reply arrives.
                if (InsertTokenList.Count < BufferMinimumCount)
                {
                    List<string> tokens = await CreateNewTokenForPrepare(CreateBufferCountEachTime);
                    if (tokens != null)
                    {
                        InsertTokenList.AddRange(tokens);
                    }
                }

            }
            finally
            {
                // Runs even if the request throws, so a failed fetch does not block later refills.
                adding_insert_token = false;
            }
        }

        /// <summary>
        /// Fetches a single token directly, bypassing the buffer; a null or empty reply gives an
        /// empty string.
        /// </summary>
        public static async Task<string> CreateNewTokenForPrepare()
        {
            List<string> tokenList = await CreateNewTokenForPrepare(1);
            if (tokenList != null && tokenList.Count > 0)
            {
                return tokenList[0];
            }
            return string.Empty;
        }

        public static async Task<List<string>> CreateNewTokenForPrepare(int num)
        {
            {
                DBCustomProxyClient proxyClient = new DBCustomProxyClient();

                DBCustomProxyCreateInsertTokenRequestParams param =
                    new DBCustomProxyCreateInsertTokenRequestParams()
                    {
                        TOKEN = TOKEN_FOR_INSERT_TOKEN_PROXY
                    };
                // One step1 entry is added per token wanted; a num of zero or less sends a request
                // with no entries.
                for (int i = 1; i <= num; i++)
                {
                    param.step1.Add(
                        new DBCustomStep1insertTokenProxyInsertinsertTokenForPrepareRequestParams());
                }

                DBCustomProxyCreateInsertTokenProxyResult resObj = await proxyClient.CreateInsertToken(param);
                if (resObj != null)
                {
                    return resObj.InsertTokenList;
                }
                else
                {
                    // A null result is passed on as null, and both callers check for it.
                    return null;
                }
            }
        }
    }
}
