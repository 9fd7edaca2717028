/*
 * Provides one shared LiteralLocalizer and one shared MsgLocalizer. Each is created on the first
 * read of its static property and returned again on every later read.
 */
namespace NorreRa.Localize {
    //----------
    // Localizeに関するプロパティクラス
    //----------
    public class PropLocalize {
        // 地域情報を持つクラス
        private static LiteralLocalizer propLocalize;
        private static MsgLocalizer propMsgLocalize;

        //----------
        // 地域情報を返すプロパティ
        //----------
        public static LiteralLocalizer propLiteral {
            get {
                if (propLocalize == null) {
                    propLocalize = new LiteralLocalizer();
                }
                return propLocalize;
            }
        }

        public static MsgLocalizer propMessage {
            get {
                // The object is built only while the field is still null, so all callers share the
                // first instance.
                if (propMsgLocalize == null) {
                    propMsgLocalize = new MsgLocalizer();
                }
                return propMsgLocalize;
            }
        }
    }
}
