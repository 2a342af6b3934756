/*
 * Checks password input against ASCII letters and digits. IsValidKey filters single WPF key
 * presses as they are typed, and IsValidPass checks a whole string, accepting an empty one because
 * its loop never runs.
 */
using System;
using System.Windows.Input;

namespace SDManager3.Common
{
    /// <summary>
    /// パスワードに関する処理クラス
    /// </summary>
    public class CPasswordFunc
    {
        /// <summary>キーが英数字かを確認して処理する</summary>
        /// <param name="pushedKey">入力された文字</param>
        /// <returns>判定結果 true: 正常 false: 異常</returns>
        public bool IsValidKey(Key pushedKey)
        {
            // Letter keys are accepted whether or not Shift is held, so both cases can be typed.
            // The range test relies on Key.A to Key.Z being contiguous in the Key enum.
            if (Key.A <= pushedKey && pushedKey <= Key.Z)              // キー入力が「A」～「Z」
            {
                return true;
            }
            else
            {
                //Shiftキーは入力不可とする(記号などを入力できないようにする)
                bool DbShiftPressed = false;
                // The Shift state is read from the global keyboard at the time of the call, not
                // passed in with the key.
                if((Keyboard.Modifiers & ModifierKeys.Shift)!=0)
                {
                    DbShiftPressed = true;
                }

                // Shift is refused only for the top-row digit keys, where it would produce
                // symbols. Numeric keypad digits pass whether or not Shift is held.
                if ((Key.D0 <= pushedKey && pushedKey <= Key.D9 && (!DbShiftPressed)) ||      // キー入力が「0」～「9」
                    (Key.NumPad0 <= pushedKey && pushedKey <= Key.NumPad9))   // テンキーが「0」～「9」
                {
                    return true;
                }
                else
                {
                    // Editing and navigation keys pass so the user can correct and move within the
                    // field. Any other key, such as Space or punctuation, falls through to false.
                    if (Key.Delete == pushedKey ||           // デリートキー
                        Key.Back == pushedKey ||            // バックスペースキー
                        Key.Tab == pushedKey ||             // タブキー
                        Key.Enter == pushedKey ||           // エンターキー
                        Key.Up == pushedKey ||              // 矢印キー「↑」
                        Key.Down == pushedKey ||            // 矢印キー「↓」
                        Key.Left == pushedKey ||            // 矢印キー「←」
                        Key.Right == pushedKey)             // 矢印キー「→」
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>パスワード文字列を検査する</summary>
        /// <param name="DstrPass">パスワード文字列</param>
        /// <returns>判定結果 true: 正常 false: 異常</returns>
        public bool IsValidPass(string DstrPass)
        {
            // 検査文字列を文字配列変数へ変換する
            Char[] chPass = DstrPass.ToCharArray();

            // パスワード文字列の文字数分 繰り返し処理
            for (int nIndex = 0; nIndex < DstrPass.Length; nIndex++)
            {
                // 各文字が英数字でない場合 異常とする
                if (((chPass[nIndex] < 'A') || (chPass[nIndex] > 'Z')) &&
                    ((chPass[nIndex] < 'a') || (chPass[nIndex] > 'z')) &&
                    ((chPass[nIndex] < '0') || (chPass[nIndex] > '9')))
                {
                    // Fails on the first character outside ASCII A-Z, a-z and 0-9, so spaces,
                    // symbols and full-width letters or digits are rejected. A null string throws
                    // at ToCharArray.
                    return false;
                }
            }

            // 全て オッケー
            return true;
        } // func end
    }
}
