/*
 * Provides shared text and message localizers through static getters. Each getter creates its
 * object on first read and returns that same object afterwards. The class holds no instance state,
 * so no PropLocalize object is ever needed.
 */
namespace RenteLio.Localize
{
    public class PropLocalize
    {
        private static LiteralLocalizer m_literal;
        private static MsgLocalizer m_message;

        public static LiteralLocalizer propLiteral
        {
            get
            {
                if (PropLocalize.m_literal == null)
                {
                    PropLocalize.m_literal = new LiteralLocalizer();
                }
                return PropLocalize.m_literal;
            }
        }

        public static MsgLocalizer propMessage
        {
            get
            {
                if (PropLocalize.m_message == null)
                {
                    PropLocalize.m_message = new MsgLocalizer();
                }
                return PropLocalize.m_message;
            }
        }
    }
}
