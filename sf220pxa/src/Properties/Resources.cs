/*
 * Gives typed access to strings embedded under the resource name sf220pxa.Properties.Resources.
 * Each string property passes its own name as the key to one shared ResourceManager, which is
 * created on first use, together with the Culture override. While that override is null, the
 * manager picks strings for the current thread's UI culture and falls back toward the neutral
 * resources. The labels and messages feed the administrator forms, for example the window title,
 * list columns and button captions set in FormMain.InitForm and the error and confirmation texts
 * shown by its handlers.
 */
namespace sf220pxa.Properties {
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、次に、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        /// <summary>
        /// Holds the single manager for the whole process; it stays null until the ResourceManager
        /// getter first runs, so no resource lookup happens when the type loads.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Stays null until Culture is set, so every GetString call below uses the calling thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// All members are static, so this constructor does nothing; the attribute only suppresses
        /// the analyzer rule about uncalled private code.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built lazily from this assembly. The check and the assignment are
                // not locked, so two threads arriving together may each build one; whichever
                // assignment lands last is kept and returned from then on.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sf220pxa.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                // Later calls return the cached instance without reading the assembly manifest
                // again.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをすべての
        ///   リソース参照に Override します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Because the field is static, a culture set here switches every later lookup in
                // the process, on all threads, until it is set back to null.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///    ScanFront Transfer Service Administrator に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel01 {
            get {
                // GetString with a null culture resolves against CurrentUICulture. A key that is
                // absent from an existing resource set yields null, so a renamed .resx entry
                // appears as a null caption rather than as an error.
                return ResourceManager.GetString("FormLabel01", resourceCulture);
            }
        }
        
        /// <summary>
        ///    監視フォルダ に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel02 {
            get {
                // FormMain.InitForm assigns this to the first list column, whose cells hold each
                // entry's TargetPath attribute.
                return ResourceManager.GetString("FormLabel02", resourceCulture);
            }
        }
        
        /// <summary>
        ///    転送先 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel03 {
            get {
                // This is the caption of the second list column, which ReadTargetList fills from
                // each entry's path element.
                return ResourceManager.GetString("FormLabel03", resourceCulture);
            }
        }
        
        /// <summary>
        ///    新規登録 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel04 {
            get {
                // The property name, the .resx key and the string passed to GetString must stay
                // identical. The key is matched only as text at run time, so a typo compiles and
                // fails only as a null lookup.
                return ResourceManager.GetString("FormLabel04", resourceCulture);
            }
        }
        
        /// <summary>
        ///    編集 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel05 {
            get {
                // This is the caption of btnEdit, which does nothing unless a row is selected.
                return ResourceManager.GetString("FormLabel05", resourceCulture);
            }
        }
        
        /// <summary>
        ///    削除 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel06 {
            get {
                // This is the caption of btnDelete; the deletion it starts is confirmed with
                // Message03.
                return ResourceManager.GetString("FormLabel06", resourceCulture);
            }
        }
        
        /// <summary>
        ///    オプション に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel07 {
            get {
                // This is the caption of btnOption; FormMain re-reads its list after that dialog
                // closes.
                return ResourceManager.GetString("FormLabel07", resourceCulture);
            }
        }
        
        /// <summary>
        ///    バージョン情報 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel08 {
            get {
                // This is the caption of btnVersion; its default text matches FormLabel29, but the
                // two are separate keys.
                return ResourceManager.GetString("FormLabel08", resourceCulture);
            }
        }
        
        /// <summary>
        ///    閉じる に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel09 {
            get {
                // This is the caption of btnClose, which InitForm also makes the CancelButton, so
                // Esc reaches the same handler.
                return ResourceManager.GetString("FormLabel09", resourceCulture);
            }
        }
        
        /// <summary>
        ///    転送先情報 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel13 {
            get {
                // Keys jump from FormLabel09 to FormLabel13; the number is part of the lookup name
                // only and implies no order between properties.
                return ResourceManager.GetString("FormLabel13", resourceCulture);
            }
        }
        
        /// <summary>
        ///    転送先 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel15 {
            get {
                // Its default text matches FormLabel03, yet it is a separate key, so translating
                // one leaves the other unchanged.
                return ResourceManager.GetString("FormLabel15", resourceCulture);
            }
        }
        
        /// <summary>
        ///    参照 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel16 {
            get {
                return ResourceManager.GetString("FormLabel16", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ユーザー名 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel17 {
            get {
                // Each access repeats the lookup. Only the manager is cached, not the string, so a
                // Culture change takes effect on the next read.
                return ResourceManager.GetString("FormLabel17", resourceCulture);
            }
        }
        
        /// <summary>
        ///    パスワード に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel18 {
            get {
                return ResourceManager.GetString("FormLabel18", resourceCulture);
            }
        }
        
        /// <summary>
        ///    リトライ回数 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel19 {
            get {
                return ResourceManager.GetString("FormLabel19", resourceCulture);
            }
        }
        
        /// <summary>
        ///    リトライ間隔（秒） に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel20 {
            get {
                return ResourceManager.GetString("FormLabel20", resourceCulture);
            }
        }
        
        /// <summary>
        ///    OK に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel21 {
            get {
                // The value is returned exactly as stored, with no trimming or formatting applied.
                return ResourceManager.GetString("FormLabel21", resourceCulture);
            }
        }
        
        /// <summary>
        ///    キャンセル に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel22 {
            get {
                return ResourceManager.GetString("FormLabel22", resourceCulture);
            }
        }
        
        /// <summary>
        ///    監視設定編集 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel23 {
            get {
                return ResourceManager.GetString("FormLabel23", resourceCulture);
            }
        }
        
        /// <summary>
        ///    監視フォルダ に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel24 {
            get {
                // Its default text matches FormLabel02 but is kept under its own key.
                return ResourceManager.GetString("FormLabel24", resourceCulture);
            }
        }
        
        /// <summary>
        ///    オプション編集 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel25 {
            get {
                return ResourceManager.GetString("FormLabel25", resourceCulture);
            }
        }
        
        /// <summary>
        ///    転送先設定 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel27 {
            get {
                return ResourceManager.GetString("FormLabel27", resourceCulture);
            }
        }
        
        /// <summary>
        ///    参照 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel28 {
            get {
                // Its default text matches FormLabel16 but is kept under its own key.
                return ResourceManager.GetString("FormLabel28", resourceCulture);
            }
        }
        
        /// <summary>
        ///    バージョン情報 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel29 {
            get {
                return ResourceManager.GetString("FormLabel29", resourceCulture);
            }
        }
        
        /// <summary>
        ///    製品名 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel30 {
            get {
                return ResourceManager.GetString("FormLabel30", resourceCulture);
            }
        }
        
        /// <summary>
        ///    バージョン に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel31 {
            get {
                return ResourceManager.GetString("FormLabel31", resourceCulture);
            }
        }
        
        /// <summary>
        ///    コピーライト に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string FormLabel32 {
            get {
                return ResourceManager.GetString("FormLabel32", resourceCulture);
            }
        }
        
        /// <summary>
        ///    指定の情報で監視設定情報の変更を行います。よろしいですか？ に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message02 {
            get {
                // Confirmation texts like this one carry no "(x)" placeholder, unlike the error
                // messages from Message05 on, so they need no error code.
                return ResourceManager.GetString("Message02", resourceCulture);
            }
        }
        
        /// <summary>
        ///    選択されている監視設定情報の削除を行います。よろしいですか？ に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message03 {
            get {
                // FormMain.btnDelete_Click shows this through ShowMessageBoxYN, and only an
                // affirmative answer lets the deletion go ahead.
                return ResourceManager.GetString("Message03", resourceCulture);
            }
        }
        
        /// <summary>
        ///    指定の情報で監視設定情報フォルダの変更を行います。よろしいですか？ に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message04 {
            get {
                return ResourceManager.GetString("Message04", resourceCulture);
            }
        }
        
        /// <summary>
        ///    監視設定情報が不正です。監視設定情報ファイルの確認を行ってください。(x) に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message05 {
            get {
                // ReadTargetList passes this with error code 2001002 when TargetsInfomation.xml
                // cannot be loaded or parsed. StringUtil.CreateErrorMessage replaces every
                // lowercase x with a code, so "(x)" with "2001002" becomes "(2001002)".
                return ResourceManager.GetString("Message05", resourceCulture);
            }
        }
        
        /// <summary>
        ///    入力情報が不正です。入力情報の確認を行ってください。(x) に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message06 {
            get {
                return ResourceManager.GetString("Message06", resourceCulture);
            }
        }
        
        /// <summary>
        ///    監視設定情報の登録に失敗しました。該当のファイルの確認を行い、再度登録処理を行ってください。(x) に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message07 {
            get {
                // btnNew_Click shows this with code 2001003 when IsDataCount(100) reports the
                // entry limit has been reached.
                return ResourceManager.GetString("Message07", resourceCulture);
            }
        }
        
        /// <summary>
        ///    監視設定情報の変更に失敗しました。該当のファイルの確認を行い、再度変更処理を行ってください。(x) に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message08 {
            get {
                return ResourceManager.GetString("Message08", resourceCulture);
            }
        }
        
        /// <summary>
        ///    監視設定情報の削除に失敗しました。該当のファイルの確認を行い、再度削除処理を行ってください。(x) に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message09 {
            get {
                // btnDelete_Click shows this when DeleteTargetXML throws.
                return ResourceManager.GetString("Message09", resourceCulture);
            }
        }
        
        /// <summary>
        ///    監視設定情報フォルダの変更に失敗しました。該当のファイルの確認を行い、再度変更処理を行ってください。(x) に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message10 {
            get {
                return ResourceManager.GetString("Message10", resourceCulture);
            }
        }
        
        /// <summary>
        ///    転送先ディレクトリを指定する。 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message17 {
            get {
                // Message17 and Message18 hold no placeholder and are returned as stored.
                return ResourceManager.GetString("Message17", resourceCulture);
            }
        }
        
        /// <summary>
        ///    UNCパスで転送先ディレクトリを指定する。 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message18 {
            get {
                return ResourceManager.GetString("Message18", resourceCulture);
            }
        }
    }
}
