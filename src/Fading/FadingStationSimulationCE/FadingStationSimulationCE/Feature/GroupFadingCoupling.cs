/*
 * Exposes a setting whose value is a composite object through two paths: a data element group that
 * carries the whole object, and a string element that carries its text form. Commands check the
 * disable flags, set the message session around the write and turn index range errors into a
 * header-suffix instrument error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.Cdf.Api;
using Agilent.Cdf.Api.UI;
using Agilent.Cdf.Api.UI.UIAdapters;
using Agilent.WelvoTix.Platform.Common;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public class GroupFadingCoupling<T> : FadingCoupling<T> where T : WelvoTixExpandableObject, new()
    {
        /// <summary>
        /// Holds the composite value: the commands read the object from it, and the query writes
        /// the setting's current value into it.
        /// </summary>
        public DataElementGroup GroupProxy { get; set; }

        /// <summary>
        /// Created in InitializeCommandsAndQueries, with Setting.Default.ToString() as its default.
        /// </summary>
        public StringDataElement StringProxy
        { get; protected set; }

        public CommandUIAction StringCommandAction
        { get; protected set; }

        public QueryUIAction StringQueryAction
        { get; protected set; }

        public GroupFadingCoupling(FadingSetting<T> setting, DataElementGroup proxy, WelvoTixCouplingIndexedItemDelegate<DisableGroupMember> disableGroupMember, params IntDataElement[] indexes)
            : base(setting, disableGroupMember, indexes)
        {
            GroupProxy = proxy;
        }

        protected override DataElement GetProxy()
        {
            // Returns null. The composite value travels through GroupProxy instead, and
            // InitializeCommandsAndQueries adds Proxy only when it is not null.
            return null;
        }

        public override void InitializeCommandsAndQueries(bool readOnly, bool writeOnly)
        {
            // Index elements come first in both lists. dataElements is taken before StringProxy is
            // appended, so only the string actions carry the string element.
            List<DataElement> d = new List<DataElement>(Indices);

            if (Proxy != null)
                d.Add(Proxy);

            DataElement[] dataElements = d.ToArray();

            StringProxy = new StringDataElement(Setting.Default.ToString());
            d.Add(StringProxy);
            DataElement[] stringDataElements = d.ToArray();

            // readOnly leaves both command actions unset, and writeOnly leaves both query actions
            // unset.
            if (!readOnly)
            {
                CommandAction = new CommandUIAction(new DictionaryActionCallback(CommandMethod), null, dataElements);
                StringCommandAction = new CommandUIAction(new DictionaryActionCallback(StringCommandMethod), null, stringDataElements);
            }

            if (!writeOnly)
            {
                QueryAction = new QueryUIAction(new DictionaryActionCallback(QueryMethod), null, dataElements);
                StringQueryAction = new QueryUIAction(new DictionaryActionCallback(StringQueryMethod), null, stringDataElements);
            }
        }

        protected override void CommandMethod(IDictionary data, SessionId session)
        {
            int[] indices = ExtractIndices(data, Indices);

            // When the pre-action reported the setting as disabled, this call is used up: the flag
            // is reset and nothing is written.
            if (_preActionReturnedDisabled)
            {
                _preActionReturnedDisabled = false;
                return;
            }

            // _skipNextDisabledCheck bypasses IsDisabled for a single call and is cleared once it
            // has been used.
            if (!_skipNextDisabledCheck && IsDisabled(indices, session))
                return;

            _skipNextDisabledCheck = false;

            // GetData must return a T, or null, for this cast to succeed.
            T value = (T)GroupProxy.GetData();

            // The session is set only for the duration of SetValue; the finally block clears it
            // even when SetValue throws.
            FadingMessageManager.Session = session;

            try
            {
                Setting.SetValue(value, indices);
            }
            catch (IndexOutOfRangeException ex)
            {
                // An out-of-range index becomes an instrument error with the
                // header-suffix-out-of-range status, and the original exception is kept as its
                // inner exception.
                throw new InstrumentException(ScpiStatusNumber.HeaderSuffixOutOfRange, ex);
            }
            catch
            {
                throw;
            }
            finally
            {
                FadingMessageManager.Session = null;
            }
        }

        protected void StringCommandMethod(IDictionary data, SessionId session)
        {
            int[] indices = ExtractIndices(data, Indices);

            if (_preActionReturnedDisabled)
            {
                _preActionReturnedDisabled = false;
                return;
            }

            if (!_skipNextDisabledCheck && IsDisabled(indices, session))
                return;

            _skipNextDisabledCheck = false;

            string value = (string)data[StringProxy];

            FadingMessageManager.Session = session;

            try
            {
                // ConvertFrom parses the string on a fresh T. If the result is not a T, the as
                // cast passes null to SetValue.
                Setting.SetValue(new T().ConvertFrom(value) as T, indices);
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new InstrumentException(ScpiStatusNumber.HeaderSuffixOutOfRange, ex);
            }
            catch
            {
                throw;
            }
            finally
            {
                FadingMessageManager.Session = null;
            }
        }

        protected override void QueryMethod(IDictionary data, SessionId session)
        {
            int[] indices = ExtractIndices(data, Indices);

            try
            {
                // The query fills GroupProxy rather than the data dictionary; index errors are
                // mapped the same way as in the commands.
                GroupProxy.SetData(Setting.GetValue(indices));
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new InstrumentException(ScpiStatusNumber.HeaderSuffixOutOfRange, ex);
            }
            catch
            {
                throw;
            }
        }

        protected void StringQueryMethod(IDictionary data, SessionId session)
        {
            int[] indices = ExtractIndices(data, Indices);

            try
            {
                // The value's ToString() is written back into the dictionary under StringProxy,
                // which mirrors how StringCommandMethod reads it.
                data[StringProxy] = Setting.GetValue(indices).ToString();
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new InstrumentException(ScpiStatusNumber.HeaderSuffixOutOfRange, ex);
            }
            catch
            {
                throw;
            }
        }
    }
}
