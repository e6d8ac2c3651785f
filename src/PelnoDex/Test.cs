/*
 * Appends readable test output to a caller's string through a ref parameter. TestVariant stores an
 * int and then a string in one object variable and reports each value with its runtime type.
 * TestVariantUpdate calls TestVariantHelper once for each UpdateAction from NEW to BEFORE,
 * skipping INVALID, and each call adds one line showing what LogSynthesis.UpdateField gives for
 * three sample old and new pairs.
 */
using System;
using System.Windows.Forms;

namespace PelnoDex
{
    public class Test
    {
        public static void TestVariant(ref String theResult)
        {
            object theObject;

            //
            // Store as int
            //
            theObject = 0;
            // The int is boxed, so GetType reports System.Int32 rather than object.
            theObject = 332;

            // 
            // Check Results
            //
            theResult = theResult + String.Format("My Object = {0}, {1}\r\n", theObject, theObject.GetType().ToString());

            //
            // Check Type Difference
            //
            if (theObject.GetType() == Type.GetType("System.Int32"))
            {
                // Type.GetType with the full core type name gives the same Type instance, so this
                // matches only a boxed int.
                theResult = theResult + "Proper Object Type\r\n";
            }

            //
            // Store as Char and convert to string
            //
            theObject = "\0";
            // The same variable now holds a string, so the later check looks for System.String.
            theObject = "This is the Real String";

            // 
            // Check Results
            //
            theResult = theResult + String.Format("My Object = {0}, {1}\r\n", theObject, theObject.GetType().ToString());

            //
            // Check Type Difference
            //
            if (theObject.GetType() == Type.GetType("System.String"))
            {
                theResult = theResult + "Proper Object Type\r\n";
            }

            // 
            // Return Updated Result String Class to Caller
            //
            return;
        }

        /// <summary>
        /// Applies LogSynthesis.UpdateField with theUpdateAction to sample old and new values and
        /// appends one line with the action and each result.
        /// </summary>
        public static void TestVariantHelper(ref String theResult, UpdateAction theUpdateAction)
        {
            // Each row is {old, new}: empty old, empty new, then both set.
            string[,] mySamples = { { "", "NEW" }, { "OLD", "" }, { "OLD", "NEW" } };

            // The action name is left-aligned in seven characters so that the sample columns line
            // up from line to line.
            theResult = theResult + String.Format("{0,-7}", theUpdateAction);
            for (int i = 0; i < mySamples.GetLength(0); i++)
            {
                string myOld = mySamples[i, 0];
                string myNew = mySamples[i, 1];
                // Locals are passed rather than the array cells, so the samples printed next stay
                // unchanged; myOld holds the result.
                LogSynthesis.UpdateField(ref myOld, ref myNew, theUpdateAction);
                theResult = theResult + String.Format(" ['{0}'+'{1}' = '{2}']", mySamples[i, 0], mySamples[i, 1], myOld);
            }
            theResult = theResult + "\r\n";
        }

        public static void TestVariantUpdate(ref String theResult)
        {
            UpdateAction myUpdateAction;

            //
            // Test The Value Types (newfile, oldfile, fill, update)
            //
            myUpdateAction = UpdateAction.NEW;
            TestVariantHelper(ref theResult, myUpdateAction);
            myUpdateAction = UpdateAction.OLD;
            TestVariantHelper(ref theResult, myUpdateAction);
            myUpdateAction = UpdateAction.FILL;
            TestVariantHelper(ref theResult, myUpdateAction);
            myUpdateAction = UpdateAction.UPDATE;
            TestVariantHelper(ref theResult, myUpdateAction);
            myUpdateAction = UpdateAction.AFTER;
            TestVariantHelper(ref theResult, myUpdateAction);
            myUpdateAction = UpdateAction.BEFORE;
            TestVariantHelper(ref theResult, myUpdateAction);

            return;
        }
    }
}
