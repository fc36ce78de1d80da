/*
 * Supplies the text of error messages from the "CommErr" section of a language file, with one
 * static read-only property per message. Each getter checks its own static field and, only when
 * that field is null, asks iniReader.ReadLangStrValue for the entry whose key matches the
 * property's name, stores the answer and returns it. A later read of the same property returns the
 * stored string without calling the reader again, and a property that is never read never triggers
 * a lookup. No getter depends on another, so they can be read in any order, but iniReader must be
 * usable by the time the first one is read.
 */
using System.Windows.Forms;


namespace ELSAREL.LorsaTix.Common
{
    public static partial class MultiLanguage
    {
        /// <summary>
        /// Both caches start as null, which every getter treats as "not loaded yet".
        /// errILabelSecondRangeOver backs ErrStrILabelSecondRangeOver and errOffNumTypeErr backs
        /// ErrStrOffNumTypeErr.
        /// </summary>
        private static string errILabelSecondRangeOver, errOffNumTypeErr;
        /// <summary>
        /// Like every property below, this one has only a getter, so callers can read the message
        /// but cannot replace it. Its field is the only place the text is held once it has been
        /// loaded.
        /// </summary>
        public static string ErrStrOpBanConstant
        {
            get
            {
                // The null test is the whole caching rule. Any non-null answer from
                // ReadLangStrValue is kept and reused. If the reader returns null, the field stays
                // null and the next read of the property asks the reader again.
                if (errOpBanConstant == null) errOpBanConstant = iniReader.ReadLangStrValue("CommErr", "ErrStrOpBanConstant");
                return errOpBanConstant;
            }
        }

        /// <summary>
        /// The key literal in this and every getter is the property name typed out by hand.
        /// Renaming the property does not change which entry is read, so the literal and the
        /// language file have to be kept in step by hand.
        /// </summary>
        public static string ErrStrOpBan32Constant
        {
            get
            {
                if (errOpBan32Constant == null) errOpBan32Constant = iniReader.ReadLangStrValue("CommErr", "ErrStrOpBan32Constant");
                return errOpBan32Constant;
            }
        }

        /// <summary>
        /// "CommErr" is repeated as a literal in each getter instead of being shared. To move one
        /// message to another section, change the literal in that getter only.
        /// </summary>
        public static string ErrStrOpBanLabel
        {
            get
            {
                if (errOpBanLabel == null) errOpBanLabel = iniReader.ReadLangStrValue("CommErr", "ErrStrOpBanLabel");
                return errOpBanLabel;
            }
        }

        /// <summary>
        /// For example, the first read of ErrStrEleNotExist calls the reader with ("CommErr",
        /// "ErrStrEleNotExist") and stores the result in errEleNotExist. A second read finds the
        /// field non-null and returns that same string reference without a lookup.
        /// </summary>
        public static string ErrStrEleNotExist
        {
            get
            {
                if (errEleNotExist == null) errEleNotExist = iniReader.ReadLangStrValue("CommErr", "ErrStrEleNotExist");
                return errEleNotExist;
            }
        }

        public static string ErrStrOffNumTypeErr
        {
            get
            {
                // The cache used here is errOffNumTypeErr, one of the two fields declared at the
                // top of this part of the class.
                if (errOffNumTypeErr == null) errOffNumTypeErr = iniReader.ReadLangStrValue("CommErr", "ErrStrOffNumTypeErr");
                return errOffNumTypeErr;
            }
        }

        /// <summary>
        /// Nothing in these getters ever sets a field back to null. After a successful first load,
        /// each text stays the same for as long as the static field keeps its value, even if the
        /// language file changes later.
        /// </summary>
        public static string ErrStrBitRangeErr
        {
            get
            {
                if (errBitRangeErr == null) errBitRangeErr = iniReader.ReadLangStrValue("CommErr", "ErrStrBitRangeErr");
                return errBitRangeErr;
            }
        }

        /// <summary>
        /// Reading this property loads only its own entry. Neighbouring messages are still fetched
        /// one at a time, on their own first read.
        /// </summary>
        public static string ErrStrFirstLetterErr
        {
            get
            {
                if (errFirstLetterErr == null) errFirstLetterErr = iniReader.ReadLangStrValue("CommErr", "ErrStrFirstLetterErr");
                return errFirstLetterErr;
            }
        }

        /// <summary>
        /// The bracket and dot messages from here on are separate keys, each with its own field and
        /// its own lookup. To add another, copy the pattern with a new field and a new key literal.
        /// </summary>
        public static string ErrStrBeforeLBracketHasLBracket
        {
            get
            {
                if (errBeforeLBracketHasLBracket == null) errBeforeLBracketHasLBracket = iniReader.ReadLangStrValue("CommErr", "ErrStrBeforeLBracketHasLBracket");
                return errBeforeLBracketHasLBracket;
            }
        }

        public static string ErrStrBeforeLBracketHasRBracket
        {
            get
            {
                if (errBeforeLBracketHasRBracket == null) errBeforeLBracketHasRBracket = iniReader.ReadLangStrValue("CommErr", "ErrStrBeforeLBracketHasRBracket");
                return errBeforeLBracketHasRBracket;
            }
        }

        public static string ErrStrBeforeLBracketHasDot
        {
            get
            {
                if (errBeforeLBracketHasDot == null) errBeforeLBracketHasDot = iniReader.ReadLangStrValue("CommErr", "ErrStrBeforeLBracketHasDot");
                return errBeforeLBracketHasDot;
            }
        }

        /// <summary>
        /// The field name, the key literal and the property name must all stay aligned. If a getter
        /// tested one field but assigned another, it would call the reader on every access.
        /// </summary>
        public static string ErrStrBeforeLBracketWantRBracket
        {
            get
            {
                if (errBeforeLBracketWantRBracket == null) errBeforeLBracketWantRBracket = iniReader.ReadLangStrValue("CommErr", "ErrStrBeforeLBracketWantRBracket");
                return errBeforeLBracketWantRBracket;
            }
        }

        public static string ErrStrBeforeRBracketHasRBracket
        {
            get
            {
                if (errBeforeRBracketHasRBracket == null) errBeforeRBracketHasRBracket = iniReader.ReadLangStrValue("CommErr", "ErrStrBeforeRBracketHasRBracket");
                return errBeforeRBracketHasRBracket;
            }
        }

        public static string ErrStrBeforeRBracketHasDot
        {
            get
            {
                if (errBeforeRBracketHasDot == null) errBeforeRBracketHasDot = iniReader.ReadLangStrValue("CommErr", "ErrStrBeforeRBracketHasDot");
                return errBeforeRBracketHasDot;
            }
        }

        /// <summary>
        /// This message is separate from ErrStrOffAfterRBracketHasOther further down. They use
        /// different keys and different fields, so the two can carry different text.
        /// </summary>
        public static string ErrStrAfterRBracketHasOther
        {
            get
            {
                if (errAfterRBracketHasOther == null) errAfterRBracketHasOther = iniReader.ReadLangStrValue("CommErr", "ErrStrAfterRBracketHasOther");
                return errAfterRBracketHasOther;
            }
        }

        public static string ErrStrWordbyBitHasDot
        {
            get
            {
                if (errWordbyBitHasDot == null) errWordbyBitHasDot = iniReader.ReadLangStrValue("CommErr", "ErrStrWordbyBitHasDot");
                return errWordbyBitHasDot;
            }
        }

        public static string ErrStrAfterRBracketDotOrNone
        {
            get
            {
                if (errAfterRBracketDotOrNone == null) errAfterRBracketDotOrNone = iniReader.ReadLangStrValue("CommErr", "ErrStrAfterRBracketDotOrNone");
                return errAfterRBracketDotOrNone;
            }
        }

        /// <summary>
        /// ErrStrOpTypeBanLabel, ErrStrOpTypeBanILabel and ErrStrOpTypeBanPLabel differ only in key
        /// and field. If two getters pointed at the same field, whichever loaded first would decide
        /// the text both of them return.
        /// </summary>
        public static string ErrStrOpTypeBanLabel
        {
            get
            {
                if (errOpTypeBanLabel == null) errOpTypeBanLabel = iniReader.ReadLangStrValue("CommErr", "ErrStrOpTypeBanLabel");
                return errOpTypeBanLabel;
            }
        }

        public static string ErrStrOpTypeBanILabel
        {
            get
            {
                if (errOpTypeBanILabel == null) errOpTypeBanILabel = iniReader.ReadLangStrValue("CommErr", "ErrStrOpTypeBanILabel");
                return errOpTypeBanILabel;
            }
        }

        public static string ErrStrOpTypeBanPLabel
        {
            get
            {
                if (errOpTypeBanPLabel == null) errOpTypeBanPLabel = iniReader.ReadLangStrValue("CommErr", "ErrStrOpTypeBanPLabel");
                return errOpTypeBanPLabel;
            }
        }

        /// <summary>
        /// The PLabel and ILabel messages that follow use the same lazy pattern. Their order in the
        /// file has no effect, because each one loads only when its own property is read.
        /// </summary>
        public static string ErrStrPLabelNumErr
        {
            get
            {
                if (errPLabelNumErr == null) errPLabelNumErr = iniReader.ReadLangStrValue("CommErr", "ErrStrPLabelNumErr");
                return errPLabelNumErr;
            }
        }

        public static string ErrStrPLabelRangeOver
        {
            get
            {
                if (errPLabelRangeOver == null) errPLabelRangeOver = iniReader.ReadLangStrValue("CommErr", "ErrStrPLabelRangeOver");
                return errPLabelRangeOver;
            }
        }

        public static string ErrStrILabelLenErr
        {
            get
            {
                if (errILabelLenErr == null) errILabelLenErr = iniReader.ReadLangStrValue("CommErr", "ErrStrILabelLenErr");
                return errILabelLenErr;
            }
        }

        public static string ErrStrILabelNumErr
        {
            get
            {
                if (errILabelNumErr == null) errILabelNumErr = iniReader.ReadLangStrValue("CommErr", "ErrStrILabelNumErr");
                return errILabelNumErr;
            }
        }

        /// <summary>
        /// This getter pairs the key "ErrStrILabelSecondRangeOver" with the field declared at the
        /// top of this part of the class. ErrStrILabelFirstRangeOver, the next property, has its
        /// own key and field.
        /// </summary>
        public static string ErrStrILabelSecondRangeOver
        {
            get
            {
                if (errILabelSecondRangeOver == null) errILabelSecondRangeOver = iniReader.ReadLangStrValue("CommErr", "ErrStrILabelSecondRangeOver");
                return errILabelSecondRangeOver;
            }
        }

        public static string ErrStrILabelFirstRangeOver
        {
            get
            {
                if (errILabelFirstRangeOver == null) errILabelFirstRangeOver = iniReader.ReadLangStrValue("CommErr", "ErrStrILabelFirstRangeOver");
                return errILabelFirstRangeOver;
            }
        }

        public static string ErrStrNoRangeNotMatchOpType
        {
            get
            {
                if (errNoRangeNotMatchOpType == null) errNoRangeNotMatchOpType = iniReader.ReadLangStrValue("CommErr", "ErrStrNoRangeNotMatchOpType");
                return errNoRangeNotMatchOpType;
            }
        }

        public static string ErrStrEleOpSignErr
        {
            get
            {
                if (errEleOpSignErr == null) errEleOpSignErr = iniReader.ReadLangStrValue("CommErr", "ErrStrEleOpSignErr");
                return errEleOpSignErr;
            }
        }

        /// <summary>
        /// The NotSupport messages from here on are each looked up under their full property name.
        /// A missing or misspelled entry in the language file therefore affects only the one
        /// property whose literal names it.
        /// </summary>
        public static string ErrStrNotSupportBitEleType
        {
            get
            {
                if (errNotSupportBitEleType == null) errNotSupportBitEleType = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportBitEleType");
                return errNotSupportBitEleType;
            }
        }

        public static string ErrStrNotSupportWordEleType
        {
            get
            {
                if (errNotSupportWordEleType == null) errNotSupportWordEleType = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportWordEleType");
                return errNotSupportWordEleType;
            }
        }

        public static string ErrStrNotSupportOffBitEleType
        {
            get
            {
                if (errNotSupportOffBitEleType == null) errNotSupportOffBitEleType = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportOffBitEleType");
                return errNotSupportOffBitEleType;
            }
        }

        public static string ErrStrNotSupportOffWordEleType
        {
            get
            {
                if (errNotSupportOffWordEleType == null) errNotSupportOffWordEleType = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportOffWordEleType");
                return errNotSupportOffWordEleType;
            }
        }

        /// <summary>
        /// The key here is "ErrStrNotSupportBitOfWord", and "ErrStrNotSupportBitOfOffWord" further
        /// down is a separate entry. The two names look alike, so check which literal a getter
        /// passes before editing it.
        /// </summary>
        public static string ErrStrNotSupportBitOfWord
        {
            get
            {
                if (errNotSupportBitOfWord == null) errNotSupportBitOfWord = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportBitOfWord");
                return errNotSupportBitOfWord;
            }
        }

        public static string ErrStrNotSupportWordCombyBit
        {
            get
            {
                if (errNotSupportWordCombyBit == null) errNotSupportWordCombyBit = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportWordCombyBit");
                return errNotSupportWordCombyBit;
            }
        }

        public static string ErrStrNotSupportBitOfOffWord
        {
            get
            {
                if (errNotSupportBitOfOffWord == null) errNotSupportBitOfOffWord = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportBitOfOffWord");
                return errNotSupportBitOfOffWord;
            }
        }

        public static string ErrStrNotSupportWordCombyOffBit
        {
            get
            {
                if (errNotSupportWordCombyOffBit == null) errNotSupportWordCombyOffBit = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportWordCombyOffBit");
                return errNotSupportWordCombyOffBit;
            }
        }

        /// <summary>
        /// The field is assigned only inside the null check. A string that has already been
        /// returned is never swapped out from under a later caller.
        /// </summary>
        public static string ErrStrBitNumErr
        {
            get
            {
                if (errBitNumErr == null) errBitNumErr = iniReader.ReadLangStrValue("CommErr", "ErrStrBitNumErr");
                return errBitNumErr;
            }
        }

        public static string ErrStrDotMoreThanOne
        {
            get
            {
                if (errDotMoreThanOne == null) errDotMoreThanOne = iniReader.ReadLangStrValue("CommErr", "ErrStrDotMoreThanOne");
                return errDotMoreThanOne;
            }
        }

        /// <summary>
        /// Each getter makes at most one reader call per read, plus one field write when the call
        /// returns non-null.
        /// </summary>
        public static string ErrStrBracketNotMatch
        {
            get
            {
                if (errBracketNotMatch == null) errBracketNotMatch = iniReader.ReadLangStrValue("CommErr", "ErrStrBracketNotMatch");
                return errBracketNotMatch;
            }
        }

        public static string ErrStrNotSupportOpType
        {
            get
            {
                if (errNotSupportOpType == null) errNotSupportOpType = iniReader.ReadLangStrValue("CommErr", "ErrStrNotSupportOpType");
                return errNotSupportOpType;
            }
        }

        /// <summary>
        /// The message text comes from the reader as is. These getters do no formatting, trimming
        /// or substitution on it.
        /// </summary>
        public static string ErrStrConstantRangeOver
        {
            get
            {
                if (errConstantRangeOver == null) errConstantRangeOver = iniReader.ReadLangStrValue("CommErr", "ErrStrConstantRangeOver");
                return errConstantRangeOver;
            }
        }

        /// <summary>
        /// The key "ErrStrOffAfterRBracketHasOther" differs from "ErrStrAfterRBracketHasOther" only
        /// by its "Off" part. Changing one of the two never affects the other.
        /// </summary>
        public static string ErrStrOffAfterRBracketHasOther
        {
            get
            {
                if (errOffAfterRBracketHasOther == null) errOffAfterRBracketHasOther = iniReader.ReadLangStrValue("CommErr", "ErrStrOffAfterRBracketHasOther");
                return errOffAfterRBracketHasOther;
            }
        }

        public static string ErrStrOffAfterRBracketNotDot
        {
            get
            {
                if (errOffAfterRBracketNotDot == null) errOffAfterRBracketNotDot = iniReader.ReadLangStrValue("CommErr", "ErrStrOffAfterRBracketNotDot");
                return errOffAfterRBracketNotDot;
            }
        }

        /// <summary>
        /// The getters run no code that depends on the type of error. Checking whether an element
        /// type matches is left to whatever reads this text.
        /// </summary>
        public static string ErrStrEleTypeNotMatch
        {
            get
            {
                if (errEleTypeNotMatch == null) errEleTypeNotMatch = iniReader.ReadLangStrValue("CommErr", "ErrStrEleTypeNotMatch");
                return errEleTypeNotMatch;
            }
        }

        public static string ErrStrEleSpecErr
        {
            get
            {
                if (errEleSpecErr == null) errEleSpecErr = iniReader.ReadLangStrValue("CommErr", "ErrStrEleSpecErr");
                return errEleSpecErr;
            }
        }

        public static string ErrStrOffOverSpecRange
        {
            get
            {
                if (errOffOverSpecRange == null) errOffOverSpecRange = iniReader.ReadLangStrValue("CommErr", "ErrStrOffOverSpecRange");
                return errOffOverSpecRange;
            }
        }

        /// <summary>
        /// ErrStrEleNoNumber and ErrStrOffNoNumber, just below, use separate fields, so loading one
        /// does not fill the other.
        /// </summary>
        public static string ErrStrEleNoNumber
        {
            get
            {
                if (errEleNoNumber == null) errEleNoNumber = iniReader.ReadLangStrValue("CommErr", "ErrStrEleNoNumber");
                return errEleNoNumber;
            }
        }

        public static string ErrStrOffNoNumber
        {
            get
            {
                if (errOffNoNumber == null) errOffNoNumber = iniReader.ReadLangStrValue("CommErr", "ErrStrOffNoNumber");
                return errOffNoNumber;
            }
        }

        public static string ErrStrNumOverSpecRange
        {
            get
            {
                if (errNumOverSpecRange == null) errNumOverSpecRange = iniReader.ReadLangStrValue("CommErr", "ErrStrNumOverSpecRange");
                return errNumOverSpecRange;
            }
        }

        /// <summary>
        /// The key is spelled exactly like the property, "ErrStrUnknowErr", so the entry in the
        /// language file must use that same spelling or the reader will not find it.
        /// </summary>
        public static string ErrStrUnknowErr
        {
            get
            {
                if (errUnknowErr == null) errUnknowErr = iniReader.ReadLangStrValue("CommErr", "ErrStrUnknowErr");
                return errUnknowErr;
            }
        }

        public static string ErrStrConstantNoNum
        {
            get
            {
                if (errConstantNoNum == null) errConstantNoNum = iniReader.ReadLangStrValue("CommErr", "ErrStrConstantNoNum");
                return errConstantNoNum;
            }
        }

        /// <summary>
        /// This is the last message in this part of the class and follows the same rule as the
        /// rest: one reader call on first use, then the stored field.
        /// </summary>
        public static string ErrStrInterFileDestroy
        {
            get
            {
                if (errInterFileDestroy == null) errInterFileDestroy = iniReader.ReadLangStrValue("CommErr", "ErrStrInterFileDestroy");
                // The getter returns the field itself, so after the first non-null load every
                // caller receives the same string reference.
                return errInterFileDestroy;
            }
        }
    }
}
