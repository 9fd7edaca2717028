/*
 * Turns a condition name into a new condition object and keeps the most recent registered one for
 * later reads. CreateConditionInstance tests the name against 58 keys decoded from StringTable,
 * grouped into 27 branches, and then against one LocalizeResource text. It builds the class of the
 * first branch that matches, or Model000000 when none match. RegisterCondition stores a condition
 * in the single _condition field, and GetCondition reads that field back, so a read sees only what
 * was registered before it. Both hooks are protected overrides of AbConditionManager.
 */
using System;
using SolmeBex;
using TelriVik.Firmware;
using RenteLio.EllerenExcept;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>
    /// プリンター状態クラス生成
    /// </summary>
    public class PrinterConditionManager : AbConditionManager
    {
        /// <summary>
        /// プリンタ状態
        /// </summary>
        private AbCondition _condition = null;

        /// <summary>
        /// 状態生成処理
        /// </summary>
        /// <param name="conditionName">状態名</param>
        override protected AbCondition CreateConditionInstance(string conditionName)
        {
            // Every branch of the chain below assigns this variable, including the final else, so
            // its null start value can never be returned.
            AbCondition condition = null;

            // Names are compared exactly and case-sensitively; a null name throws here. Each
            // branch groups several model keys that share one condition class.
            if(conditionName.Equals((string)StringTable.DecodeText0372())
            || conditionName.Equals((string)StringTable.DecodeText0382())
            || conditionName.Equals((string)StringTable.DecodeText0392())
            || conditionName.Equals((string)StringTable.DecodeText0402())
            || conditionName.Equals((string)StringTable.DecodeText0412()))
            {
                 // Each constructor gets the incoming conditionName itself, so a class shared by
                 // several keys still receives the exact name that matched. Here any of five keys
                 // yields Model010301.
                 condition = new Model010301(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0422())
            || conditionName.Equals((string)StringTable.DecodeText0432())
            || conditionName.Equals((string)StringTable.DecodeText0442()))
            {
                // Groups are tried strictly in written order, and || stops at the first equal key.
                // A name that also appeared in an earlier group would therefore never reach this
                // branch.
                condition = new Model010501(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0452())
            || conditionName.Equals((string)StringTable.DecodeText0462())
            || conditionName.Equals((string)StringTable.DecodeText0472())
            || conditionName.Equals((string)StringTable.DecodeText0482()))
            {
                // Once a branch is taken, the remaining else-if tests are skipped, so none of the
                // later decode methods run for that name.
                condition = new Model013301(conditionName);
            }   
            else if(conditionName.Equals((string)StringTable.DecodeText0492())
            || conditionName.Equals((string)StringTable.DecodeText0502())
            || conditionName.Equals((string)StringTable.DecodeText0512()))
            {
                condition = new Model013402(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0522())
            || conditionName.Equals((string)StringTable.DecodeText0532()))
            {
                condition = new Model013302(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0542())
            || conditionName.Equals((string)StringTable.DecodeText0552()))
            {
                condition = new Model013303(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0562()))
            {
                // Single-key branches like this one compare only once. A match here costs 20
                // decode calls in all: the 19 earlier keys plus this one.
                condition = new Model013304(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0572()))
            {
                condition = new Model020201(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0582()))
            {
                condition = new Model020301(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0592())
            || conditionName.Equals((string)StringTable.DecodeText0602())
            || conditionName.Equals((string)StringTable.DecodeText0612())
            || conditionName.Equals((string)StringTable.DecodeText0622()))
            {
                // The decode methods run anew on every test, because nothing here stores their
                // results. Reaching this group's fourth key takes 26 calls.
                condition = new Model030201(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0632()))
            {
                condition = new Model040201(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0642())
            || conditionName.Equals((string)StringTable.DecodeText0652())
            || conditionName.Equals((string)StringTable.DecodeText0662())
            || conditionName.Equals((string)StringTable.DecodeText0672()))
            {
                condition = new Model060101(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0682())
            || conditionName.Equals((string)StringTable.DecodeText0692())
            || conditionName.Equals((string)StringTable.DecodeText0702())
            || conditionName.Equals((string)StringTable.DecodeText0712()))
            {
                condition = new Model103001(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0722()))
            {
                condition = new Model103002(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0732())
            || conditionName.Equals((string)StringTable.DecodeText0742()))
          {
                condition = new Model120301(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0752()))
            {
                // Branch order does not follow the class numbers, since Model020501 comes after
                // Model120301. Order matters only when two groups hold equal keys, and then the
                // earlier group wins.
                condition = new Model020501(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0762()))
            {
                condition = new Model116001(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0772()))
            {
                condition = new Model050201(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0782())
            || conditionName.Equals((string)StringTable.DecodeText0792()))
            {
                condition = new Model060105(conditionName);
            }
             else if(conditionName.Equals((string)StringTable.DecodeText0802()))
            {
                condition = new Model060301(conditionName);
            }
             else if(conditionName.Equals((string)StringTable.DecodeText0812()))
            {
                condition = new Model060401(conditionName);
            }
             else if(conditionName.Equals((string)StringTable.DecodeText0822())
            || conditionName.Equals((string)StringTable.DecodeText0832())
            || conditionName.Equals((string)StringTable.DecodeText0842()))
            {
                 // Three keys share Model060501. Their tests are reached only after 45 earlier
                 // keys have failed to match.
                 condition = new Model060501(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0852()))
            {
                condition = new Model120501(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0862()))
            {
                condition = new Model123401(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0872())
            || conditionName.Equals((string)StringTable.DecodeText0882())
            || conditionName.Equals((string)StringTable.DecodeText0892())
            || conditionName.Equals((string)StringTable.DecodeText0902())
            || conditionName.Equals((string)StringTable.DecodeText0912())
            || conditionName.Equals((string)StringTable.DecodeText0922()))
            {
                // Six keys, the largest group, lead here. A name equal to the last of them,
                // DecodeText0922, is found on the 56th decode call.
                condition = new Model014001(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0932()))
            {
                condition = new Model125001(conditionName);
            }
            else if(conditionName.Equals((string)StringTable.DecodeText0942()))
            {
                // This is the 58th and last StringTable key. A new key must go in as a branch
                // before the final else, or as another || term in an existing group, to be
                // reachable.
                condition = new Model014002(conditionName);
            }
            else if(conditionName.Equals(LocalizeResource.fw_model_300000))
            {
                // Unlike the other branches, this key comes from LocalizeResource.fw_model_300000.
                // The name "300000" therefore selects Model300000, unless one of the 58 earlier
                // keys also equals it.
                condition = new Model300000(conditionName);
            }
            else
            {
                 // An unknown name never yields null; it falls back to the default Model000000
                 // condition.
                 condition = new Model000000(conditionName);
            }

            // The object is always new: calling again with the same name builds a second instance.
            // This method itself neither caches it nor stores it in _condition.
            return condition;
        }
        /// <summary>
        /// 状態をセット
        /// </summary>
        /// <param name="condition">状態</param>
        override protected void RegisterCondition(AbCondition condition)
        {
            // Only the latest condition is kept; each create call replaces the previous one.
            _condition = condition;
        }

        /// <summary>
        /// プリンタ状態を取得
        /// </summary>
        /// <param name="condition">状態</param>
        public AbCondition GetCondition(AbCondition condition)
        {
            // The argument is ignored; the result is whatever create registered last, or null
            // before any create.
            return _condition;
        }
    }
}
