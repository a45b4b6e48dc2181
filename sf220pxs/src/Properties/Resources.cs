namespace sf220pxs.Properties {
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、次に、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("sf220pxs.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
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
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///    サービスが正しく開始されました。 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message01 {
            get {
                return ResourceManager.GetString("Message01", resourceCulture);
            }
        }
        
        /// <summary>
        ///    サービスが正しく終了しました。 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message02 {
            get {
                return ResourceManager.GetString("Message02", resourceCulture);
            }
        }
        
        /// <summary>
        ///    サービスを開始することができません。（エラーコード：x1） に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message03 {
            get {
                return ResourceManager.GetString("Message03", resourceCulture);
            }
        }
        
        /// <summary>
        ///    サービスを終了できませんでした。（エラーコード：x1） に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message04 {
            get {
                return ResourceManager.GetString("Message04", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ファイル転送処理が行われました。
        ///開始時刻 : x1
        ///終了時刻 : x2
        ///ファイル名 : x3
        ///ファイルサイズ：x4 Byte
        ///監視先フォルダ　：x5
        ///ファイル格納フォルダ　：x6 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message05 {
            get {
                return ResourceManager.GetString("Message05", resourceCulture);
            }
        }
        
        /// <summary>
        ///    ファイル転送処理に失敗しました。
        ///開始時刻 : x1
        ///終了時刻 : x2
        ///ファイル名 : x3
        ///ファイルサイズ：x4 Byte
        ///監視先フォルダ　：x5
        ///ファイル格納フォルダ　：x6
        ///エラーコード : x7 に類似しているローカル化された文字列を検索します。
        /// </summary>
        internal static string Message06 {
            get {
                return ResourceManager.GetString("Message06", resourceCulture);
            }
        }
    }
}
