/*
 * Takes, clears and releases named locks through proxy endpoints, with subclasses supplying the
 * confirmation step before a lock is forced. TryMtoolLock calls CheckAndSetLock, which inserts a
 * lock row and reads back the target's current lock. The lock counts as held only when that row
 * carries this process's token. A lock held elsewhere can be forced with TryMtoolCleanupLock
 * followed by a second check-and-set, and TryMtoolUnlock removes a lock by target and token. All
 * instances share one static token, so locks are owned per process, not per instance.
 */
using System;
using System.Threading.Tasks;

namespace MDBaaSCommonLib.ProxyClient
{
    public abstract class ProxyClientUtilForLockDataBase
    {
        public readonly string ProxyToken;
        public readonly string User;
        public readonly string Host;

        /// <summary>
        /// Kept for subclasses to use in ConfirmToEnforce; this class does not read them.
        /// </summary>
        public readonly string EnforceConfirmDialogTitle;
        public readonly string EnforceConfirmDialogMessage;

        /// <summary>
        /// Backing store for LockToken; it is static, so every instance and subclass shares it.
        /// </summary>
        private static string __lock_token;



        /// <summary>
        /// Asked after a failed lock; returning true lets TryMtoolLock clear the target's lock and
        /// try again.
        /// </summary>
        protected abstract bool ConfirmToEnforce();


        public ProxyClientUtilForLockDataBase(string proxy_token, string user, string host, string enforce_confirm_dialog_title, string enforce_confirm_dialog_message)
        {
            ProxyToken = proxy_token;
            User = user;
            Host = host;
            EnforceConfirmDialogTitle = enforce_confirm_dialog_title;
            EnforceConfirmDialogMessage = enforce_confirm_dialog_message;
        }


        public async Task<bool> TryMtoolLock(string target)
        {
            DataLockResultByProxy result_lock = await this.CheckAndSetLock(target, this.User, this.Host);

            // This branch is also reached when the proxy call failed, not only when another token
            // holds the lock, so the user may be asked to enforce after a network error.
            if (result_lock.IsSuccessfullyLocked == false)
            {
                if (this.ConfirmToEnforce() == false)
                {
                    return false;
                }
                else
                {
                    // Clears the target's lock whoever holds it, because the delete matches on
                    // target only, then takes the lock for this client; either step failing
                    // returns false.
                    bool is_mtool_cleanup_succeeded = await TryMtoolCleanupLock(target);
                    return is_mtool_cleanup_succeeded
                        && (await this.CheckAndSetLock(target, this.User, this.Host)).IsSuccessfullyLocked;
                }
            }

            return true;
        }

        private async Task<DataLockResultByProxy> CheckAndSetLock(string target, string user, string host)
        {
            DataLockResultByProxy ret = null;

            const int RETRY_COUNT = 5;

            // Retries only while the proxy answers OK with no read-back row; a non-OK status or
            // any row ends the loop. After five empty answers, the last unlocked result is
            // returned.
            for (int attempt = 1; attempt <= RETRY_COUNT; attempt++)
            {
                // A fresh result on each attempt keeps a failed try from carrying CurrentLock into
                // the next one.
                ret = new DataLockResultByProxy();

                MtoolWorkForLock.LockCustomProxyClient proxy_client = new MtoolWorkForLock.LockCustomProxyClient();

                MtoolWorkForLock.LockCustomProxyCheckAndSetRequestParams request_param = new MtoolWorkForLock.LockCustomProxyCheckAndSetRequestParams();

                request_param.TOKEN = this.ProxyToken;

                request_param.step1.LockTokenObj = new MtoolWorkForLock.LockTokenData();

                request_param.step1.LockTokenObj.target = target;
                request_param.step1.LockTokenObj.token = ProxyClientUtilForLockDataBase.LockToken;
                request_param.step1.LockTokenObj.user = user;
                request_param.step1.LockTokenObj.host = host;

                request_param.step2.param_LockToken_target_where = target;

                MtoolWorkForLock.LockCustomProxyCheckAndSetProxyResult request_ret = await proxy_client.CheckAndSet(request_param);

                if (request_ret.Status != ProxyResultStatusType.OK)
                {
                    break;
                }

                if (request_ret.Result2 != null)
                {
                    ret.CurrentLock = request_ret.Result2;

                    // Success needs the read-back row to match both the target and this process's
                    // token. A row with another token means someone else holds the target, and
                    // CurrentLock shows who.
                    if (ret.CurrentLock != null
                        && ret.CurrentLock.target == target
                        && ret.CurrentLock.token == ProxyClientUtilForLockDataBase.LockToken)
                    {
                        ret.IsSuccessfullyLocked = true;
                    }
                    break;
                }
            }

            return ret;
        }


        /// <summary>
        /// Deletes whatever lock row exists for the target, regardless of token; returns true only
        /// on an OK status.
        /// </summary>
        public async Task<bool> TryMtoolCleanupLock(string target)
        {
            {
                MtoolWorkForLock.LockTokenProxyClient proxy_client = new MtoolWorkForLock.LockTokenProxyClient();

                {
                    MtoolWorkForLock.LockTokenProxyDeleteLockTokenForTheTargetRequestParams request_param = new MtoolWorkForLock.LockTokenProxyDeleteLockTokenForTheTargetRequestParams();

                    request_param.TOKEN = this.ProxyToken;

                    request_param.param_LockToken_target_where = target;

                    MtoolWorkForLock.LockTokenProxyDeleteLockTokenForTheTargetProxyResult request_ret = await proxy_client.DeleteLockTokenForTheTarget(request_param);

                    if (request_ret.Status == ProxyResultStatusType.OK)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Unlike cleanup, this also passes this process's token as a filter; it returns true only
        /// on an OK status.
        /// </summary>
        public async Task<bool> TryMtoolUnlock(string target)
        {
            {
                MtoolWorkForLock.LockTokenProxyClient proxy_client = new MtoolWorkForLock.LockTokenProxyClient();

                {
                    MtoolWorkForLock.LockTokenProxyDeleteLockTokenForTheTargetAndClientRequestParams request_param = new MtoolWorkForLock.LockTokenProxyDeleteLockTokenForTheTargetAndClientRequestParams();

                    request_param.TOKEN = this.ProxyToken;
                    request_param.param_LockToken_target_where = target;
                    request_param.param_LockToken_token_where = ProxyClientUtilForLockDataBase.LockToken;

                    var request_ret = await proxy_client.DeleteLockTokenForTheTargetAndClient(request_param);

                    if (request_ret.Status == ProxyResultStatusType.OK)
                    {
                        return true;
                    }
                }   
            }

            return false;
        }


        static string LockToken
        {
            get
            {
                // Built on first read and kept for the process: local time as yyyy/MM/dd/
                // HH:mm:ss, a hyphen, then two GUIDs of 32 hex digits each, so 64 random hex
                // digits follow the stamp.
                if (ProxyClientUtilForLockDataBase.__lock_token == null)
                {
                    ProxyClientUtilForLockDataBase.__lock_token =
                      DateTime.Now.ToString("yyyy/MM/dd/ HH:mm:ss")
                      +
                      "-"
                      +
                      Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N")
                    ;
                }

                return ProxyClientUtilForLockDataBase.__lock_token;
            }
        }


    }


    /// <summary>
    /// Outcome of CheckAndSetLock. CurrentLock is null when no row was read back, and
    /// CheckAndSetLock leaves Message empty.
    /// </summary>
    public class DataLockResultByProxy
    {
        public bool IsSuccessfullyLocked { get; set; }

        public MtoolWorkForLock.LockTokenData CurrentLock { get; set; }

        public string Message { get; set; } = System.String.Empty;
    }
}
