using System;
using System.Collections.Generic;
using System.Windows;

namespace MDBaaSCommonLibForWindows.FileUtils.Internal
{
    public delegate void onFoundTargetFileOrDir(string path);
    public delegate void onFinishSearchFileOrDir();

    /// <summary>
    /// Base for searches that report hits through events, marshalled to the WPF UI thread when one
    /// exists.
    /// </summary>
    public abstract class SearchUtilBase
    {
        private List<string> __IgnoreDirRegexPatternList;
        public event onFoundTargetFileOrDir OnFoundTarget;
        public event onFinishSearchFileOrDir OnFinishSearch;

        /// <summary>
        /// Created lazily with the default patterns on first read; callers may add to or remove
        /// from the returned list.
        /// </summary>
        public List<string> IgnoreDirRegexPatternList
        {
            get
            {
                if (__IgnoreDirRegexPatternList == null)
                {
                    __IgnoreDirRegexPatternList = IgnorePathPatternUtil.CreateDefaultIgnoreDirRegexPatternList();
                }
                return __IgnoreDirRegexPatternList;
            }
        }

        protected void RaiseOnFoundEvent(string path)
        {

            if (OnFoundTarget != null)
            {
                // Without a WPF application (for example in a console or test host) the handler
                // runs on the calling thread.
                if (Application.Current != null)
                {
                    // GUIスレッドと通信する場合の優先度を低く設定(バックグラウンド)
                    if (Application.Current.Dispatcher.CheckAccess())
                    {
                        OnFoundTarget(path);
                    }
                    else
                    {
                        // 読み出しが必要ならデリゲート使用
                        // スレッドで更新する場合は「Dispatcher」「BeginInvoke」
                        Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => {
                            OnFoundTarget(path);
                        }));
                    }
                }
                else
                {
                    OnFoundTarget(path);
                }
            }

           
        }

        protected void RaiseOnFinishSearchEvent() {

            
            if (OnFinishSearch != null)
            {
                if (Application.Current != null)
                {
                    // GUIスレッドと通信する場合の優先度を低く設定(バックグラウンド)
                    if (Application.Current.Dispatcher.CheckAccess())
                    {
                        OnFinishSearch();
                    }
                    else
                    {
                        // 読み出しが必要ならデリゲート使用
                        // スレッドで更新する場合は「Dispatcher」「BeginInvoke」
                        Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => {
                            OnFinishSearch();
                        }));
                    }
                }
                else
                {
                    OnFinishSearch();
                }
            }

            
        }


    }
}
