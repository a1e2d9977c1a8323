using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Reflection;
using System.Text.RegularExpressions;

namespace InternetOrder
{    
    /// <summary>
    /// BindingList that sorts by one property through its PropertyDescriptor, reordering the inner
    /// list in place.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>, IBindingList
    {
        private ListSortDirection sortDirectionValue;
        private PropertyDescriptor sortPropertyValue;

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get
            {
                // Recomputed on every read by scanning neighbouring pairs. Any equal pair, or a
                // pair out of order for the current direction, gives false. With no sort property,
                // or fewer than two items, the result is true.
                for (int i = 0; i < Items.Count - 1; i++)
                {
                    T item1 = Items[i];
                    T item2 = Items[i + 1];
                    PropertyDescriptor prop = SortPropertyCore;
                    if (prop != null)
                    {
                        object value1 = item1 == null ? null : prop.GetValue(item1);
                        object value2 = item2 == null ? null : prop.GetValue(item2);
                        int comparison;
                        if (value1 == null)
                            comparison = -1;
                        else if (value2 == null)
                            comparison = 1;
                        else
                            comparison = Comparer.Default.Compare(value1, value2);
                        if (SortDirectionCore == ListSortDirection.Descending)
                            comparison *= -1;
                        if (comparison == 0 || comparison > 0)
                            return false;
                    }
                }
                return true;
            }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirectionValue; }
        }

        public SortableBindingList() : base() { }
        public SortableBindingList(IList<T> list): base(list) { }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortPropertyValue; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            sortPropertyValue = prop;
            sortDirectionValue = direction;
            // Items must be a List<T>. That holds for the parameterless constructor, and for the
            // list constructor only when a List<T> was passed.
            List<T> list = (List<T>)Items;
            // Nulls come first in ascending order and last in descending order. Other values go
            // through Comparer.Default, which throws ArgumentException unless the values implement
            // IComparable.
            list.Sort(delegate(T lhs, T rhs)
                              {
                                  if (sortPropertyValue != null)
                                  {
                                      object value1 = lhs == null ? null : sortPropertyValue.GetValue(lhs);
                                      object value2 = rhs == null ? null : sortPropertyValue.GetValue(rhs);
                                      int comparison;
                                      if (value1 == null && value2 == null)
                                          comparison = 0;
                                      else if (value1 == null)
                                          comparison = -1;
                                      else if (value2 == null)
                                          comparison = 1;
                                      else
                                          comparison = Comparer.Default.Compare(value1, value2);
                                      if (sortDirectionValue == ListSortDirection.Descending)
                                          comparison *= -1;
                                      return comparison;
                                  }
                                  return 0;
                              });
            ResetBindings();
        }

        /// <summary>
        /// Only forgets the sort key and direction; the items stay in their current order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            sortDirectionValue = ListSortDirection.Ascending;
            sortPropertyValue = null;
        }
    }

    /// <summary>
    /// Adds IBindingListView filtering. _originalList keeps every item, while Items holds the
    /// visible subset and is rebuilt or narrowed whenever Filter changes.
    /// </summary>
    public class FilteredBindingList<T> : SortableBindingList<T>, IBindingListView
    {
        private string filterValue;
        List<T> _originalList = new List<T>();
        T _removedItem;

        public FilteredBindingList() : base(){ }
        
        /// <summary>
        /// Needed to create a copy of the list because it disconnects it from the UI elements.
        /// </summary>
        /// <param name="list"></param>
        public FilteredBindingList(IList<T> list) : base(list)
        {
            // BindingList wraps the passed list instead of copying it, and filtering clears and
            // refills Items. Without this copy the unfiltered items would be lost.
            _originalList = new List<T>(list);
        }

        /// <summary>
        /// Needed to access the filter list from outside the class.
        /// </summary>
        public List<T> OriginalList
        {
            // This is the live backing store. Items added here directly stay hidden until the
            // filter is reapplied or removed.
            get { return _originalList; }
        }

        /// <summary>
        /// Indicates if the base class, in this case FilteredBindingList, supports the FindCore method.
        /// </summary>
        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }

        /// <summary>
        /// Searches the data source for the row containing the specified PropertyDescriptor and key value. Returns the index of the row containing the key value in the specified property, if found; otherwise, -1.
        /// </summary>
        /// <param name="prop">The PropertyDescriptor to search on.</param>
        /// <param name="key">The value of the property parameter to search for.</param>
        /// <returns>The index of the row containing the value parameter in the column specified by the prop parameter, if found; otherwise, -1.</returns>
        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            //Query the items to find the relevant type and cache the PropertyInfo.
            PropertyInfo pinfo = typeof(T).GetProperty(prop.Name);

            //If the key is null return -1 as the likelyhood of find successfully is highly unlikely and is a needless iteration 
            if (key != null)
            {
                // Searches only the visible items, and the returned index is a position in the
                // filtered view. Matching uses Equals on the boxed value, so the key must have the
                // property's exact type: an int 5 does not match a long 5.
                for (int i = 0; i < this.Count; i++)
                {
                    T item = this.Items[i];
                    object value = pinfo.GetValue(item, null);
                    if (value != null && value.Equals(key))
                    {
                        return i;
                    }
                }
            }
            
            //Return not found.
            return -1;
        }

        /// <summary>
        /// Searches the data source for the row containing the specified property-key value combination. Returns the index of the row containing the key value in the specified property, if found; otherwise, -1.
        /// </summary>
        /// <param name="property">The property to search on.</param>
        /// <param name="key">The value to search for.</param>
        /// <returns>The index of the row containing the value parameter in the column specified by the prop parameter, if found; otherwise, -1.</returns>
        public int Find(string property, object key)
        {
            //Get the list of properties in this type.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(T));
            // The property name is matched ignoring case.
            PropertyDescriptor prop = pdc.Find(property, true);

            //Check if the property requested exists.
            if (prop == null)
            {
                //property doesn't exist return -1.
                return -1;
            }

            return FindCore(prop, key);
        }

        #region Sort Part of Class

        /// <summary>
        /// Indicates if the base class, BindingList(of T), does not support custom sorts based on multiple PropertyDescriptors.
        /// </summary>
        public bool SupportsAdvancedSorting
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a description of the current sort applied to the data source.
        /// </summary>
        public ListSortDescriptionCollection SortDescriptions
        {
            get 
            {
                //Not needed as SortCore methods are overridden
                return null; 
            }
        }

        /// <summary>
        /// Sorts the data source based on the given ListSortDescriptionCollection.
        /// </summary>
        /// <param name="sorts">The ListSortDescriptionCollection containing the sorts to apply to the data source.</param>
        /// <exception cref="System.NotSupportedException">Thrown when SupportsAdvancedSorting is false.</exception>
        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            // Always throws; multi-column sorting is unsupported, as SupportsAdvancedSorting
            // reports.
            throw new NotSupportedException();
        }
        #endregion
        
        #region Filter Part of Class
        /// <summary>
        /// Gets a value indicating whether the data source supports filtering.
        /// </summary>
        public bool SupportsFiltering
        {
            get { return true; }
        }

        /// <summary>
        /// Removes the active filter, if one exists, and returns all items to the list. Otherwise does nothing.
        /// </summary>
        public void RemoveFilter()
        {
            // Only re-set the value if necessary.
            if (Filter != null)
            {
                // This will trigger all the internal logic to reset the list.
                Filter = null;
            }
        }

        /// <summary>
        /// Gets or sets the filter to be used to exclude items from the collection of items returned by the data source.
        /// </summary>
        /// <exception cref="System.ArgumentException">Filter is not in the format: propName[<>=]'value'.</exception>
        /// <exception cref="System.InvalidOperationException">Specified property to filter on does not exist.</exception>
        /// <exception cref="System.InvalidOperationException">Property is of type that does not implement IComparable.</exception>
        /// <exception cref="System.InvalidOperationException">Specified filtervalue can not be converted from string.</exception>
        public string Filter
        {
            get { return filterValue; }
            // A filter is one or more clauses "prop op value" joined by " AND ", matched with
            // exact case and spaces, e.g. "Name ~ 'аспирин' AND Price > 100". The operator is =,
            // <, > or ~, where ~ is a case-insensitive substring match. Null or empty restores
            // every item. List events stay off during the rebuild, and a single Reset is raised at
            // the end.
            set
            {
                //If the new filter is the same do nothing
                if (filterValue == value) return;

                //The filter is format is prop[<>=~]'val'.
                // (<>=~) are the operators allowed and may have single quotes around the filtering value.
                if (!String.IsNullOrEmpty(value) && !Regex.IsMatch(value, BuildRegExForFilterFormat(), RegexOptions.Singleline))
                {
                    // The pattern is not anchored, so it only proves that an operator with text on
                    // both sides appears somewhere. Each clause is parsed on its own below.
                    throw new ArgumentException("Filter is not in the format: propName[<>=]'value'.");
                }

                // Every clause is parsed first, so a filter that does not parse throws before the
                // list or its notifications are touched.
                string[] filterParts = String.IsNullOrEmpty(value) ? new string[0] : value.Split(new string[] {" AND "}, StringSplitOptions.RemoveEmptyEntries);
                SingleFilterInfo[] parsedParts = Array.ConvertAll(filterParts, ParseFilter);

                //Suppress list change notifications while the list is rebuilt.
                base.RaiseListChangedEvents = false;

                //If no filter is set remove filter and raise event
                if (String.IsNullOrEmpty(value))
                {
                    // Restore items in list if necessary.
                    ResetList();
                }
                //else if the value != null and is different from the current one use it.
                else
                {
                    //enable multidimensional search
                    // Each clause narrows whatever Items holds at that moment.
                    for(int j=0; j<filterParts.Length; j++)
                    {
                        // Filtering should always return a subset of the base list, based
                        // on its internal list, so that we only ever have to remove the 
                        // items which were filtered out. 
                        if (j == 0 && !string.IsNullOrEmpty(filterValue) && !value.StartsWith(filterValue + " AND "))
                        {
                            // Unless the new text only adds clauses to the previous filter, Items
                            // is first restored from _originalList, once, before the first clause.
                            // When it does, e.g. "Name~'ас'" extended with " AND Price>100", the
                            // current view is narrowed further.
                            ResetList();
                        }

                        //Parse out the filter info parts.
                        ApplyFilter(parsedParts[j]);
                    }

                    
                }

                //Set private property
                filterValue = value;

                //Set RaiseListChangedEvents = true to notify the data binding that they need to update.
                base.RaiseListChangedEvents = true;

                //Raise the ListChanged event so bound controls refresh their values.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }

        /// <summary>
        /// Builds the regular expression for filter format.
        /// </summary>
        /// <returns>RegEx that checks for a property name, one of the operators &lt;, &gt;, = or ~ and a value, e.g. AbstractType = 3.</returns>
        public static string BuildRegExForFilterFormat()
        {
            // Accepts an optionally bracketed name made of word characters and spaces, one
            // operator, then at least one character of value with optional quotes, e.g. "[Name] ~
            // 'ас'".
            StringBuilder sb = new StringBuilder();
            //Regex to match: AbstractType != 3
            sb.Append(@"\[?[\w\s]+\]?\s?"); //check for Property name with optional [ and ] and 0 or more whitespace.
            sb.Append(@"[><=~]"); //check for < or > or = or ~
            sb.Append(@"\s?'?.+'?"); //check for optional whitespace followed by optional ' and 1 or more characters

            return sb.ToString();
        }

        /// <summary>
        /// Resets the list by removing any filtering applied.
        /// </summary>
        private void ResetList()
        {
            // Adds go through Items directly rather than Add, so no ItemAdded is raised and
            // OnListChanged does not append these items to OriginalList a second time.
            ClearItems();
            foreach(T item in _originalList)
            {
                Items.Add(item);
            }

            //Reapply the previous sort if it existed.
            if (SortPropertyCore != null)
            {
                ApplySortCore(SortPropertyCore, SortDirectionCore);
            }
        }
        
        /// <summary>
        /// Raises the &lt;see cref="E:System.ComponentModel.BindingList`1.ListChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.ListChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            //Only allow adds without filter
            if (e.ListChangedType == ListChangedType.Reset)
            {
                //if the filter is removed re-enable adding
                if (Filter == null || Filter == "")
                {
                    // AllowNew changes only on Reset events: while a filter is active, bound grids
                    // cannot add rows.
                    base.AllowNew = true;
                } // while the filter is in place prevent new records from being added.
                else
                {
                    base.AllowNew = false;
                }
            }

            //Record the new item to the original list if its needed
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Outside the Filter setter every added item is also recorded in OriginalList. The
                // setter turns RaiseListChangedEvents off, so the Adds in ApplyFilter never reach
                // this point and do not duplicate entries.
                OriginalList.Add(this[e.NewIndex]);

                // Apply current filter to the new item as well.
                if (!string.IsNullOrEmpty(Filter))
                {
                    // Save the current filter in a temp variable, and then clear it.
                    string tempFilter = Filter;
                    // The setter ignores a value equal to the current one, so it is blanked first.
                    // This forces a full restore and then a fresh filter pass that may hide the
                    // new item.
                    Filter = "";
                    Filter = tempFilter;
                    // The refilter has already raised a Reset, and the new item may now be hidden
                    // or elsewhere, so its ItemAdded index is not passed on.
                    return;
                }
            }

            //Record the deleted item to the original list.
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // The view and OriginalList differ in order once sorted or filtered, so the removed
                // item itself is taken out.
                OriginalList.Remove(_removedItem);
            }

            base.OnListChanged(e);
        }
        #endregion     

        protected override void RemoveItem(int index)
        {
            _removedItem = this[index];
            base.RemoveItem(index);
        }

        /// <summary>
        /// Applies the filter to the underlying collection. 
        /// </summary>
        /// <param name="filterPartsList">The filter parts to apply.</param>
        /// <exception cref="System.InvalidOperationException">Filtered property must implement IComparable;</exception>
        internal void ApplyFilterList(List<SingleFilterInfo> filterPartsList)
        {
            List<T> filteredValues = new List<T>();

            //Loop through the items and compare the property values with the CompareValue.
            using (IEnumerator<T> curT = base.GetEnumerator())
            {
                while (curT.MoveNext())
                {
                    T item = curT.Current;
                    //Check all the filter criteria.
                    foreach (SingleFilterInfo filterParts in filterPartsList)
                    {
                        Type comparableInterface =
                          TypeDescriptor.GetProperties(typeof(T))
                          [filterParts.PropName].PropertyType.UnderlyingSystemType.GetInterface("IComparable");

                        //Check to make sure the type in implements IComparable.
                        if (comparableInterface == null)
                        {
                            throw new InvalidOperationException("Filtered property must implement IComparable.");
                        }

                        //Get the value in this proprety.
                        if (filterParts.PropDesc.GetValue(item) != null)
                        {
                            //change IComparable to StringLikeComparable for Like operator
                            IComparable comparer;
                            if (filterParts.OperatorValue == FilterOperator.Like)
                            {
                                comparer = new StringLikeComparable(filterParts.PropDesc.GetValue(item));
                            }
                            else
                            {
                                comparer = filterParts.PropDesc.GetValue(item) as IComparable;
                            }
                            int compareVal = comparer.CompareTo(filterParts.CompareValue);

                            //Trim rows from deletion as needed.
                            if (filterParts.OperatorValue == FilterOperator.EqualTo && compareVal == 0)
                            {
                                filteredValues.Add(item);
                            }
                            if (filterParts.OperatorValue == FilterOperator.GreaterThan && compareVal > 0)
                            {
                                filteredValues.Add(item);
                            }
                            if (filterParts.OperatorValue == FilterOperator.LessThan && compareVal < 0)
                            {
                                filteredValues.Add(item);
                            }
                            if (filterParts.OperatorValue == FilterOperator.Like && compareVal == 0)
                            {
                                filteredValues.Add(item);
                            }
                        }
                    }
                }
            }

            //Because of the way filtering work we need to remove all the items and just add 
            //the subset we want to filter by because a base BindingList only supports Remove\RemoveAt for deleting.
            ClearItems();
            
            //Loop through and add items back.
            foreach (T item in filteredValues)
            {
                if (!Contains(item))
                {
                    Add(item);
                }
            }
        }

        /// <summary>
        /// Applies the filter to the underlying collection. 
        /// </summary>
        /// <param name="filterParts">The filter parts to apply.</param>
        /// <exception cref="System.InvalidOperationException">Filtered property must implement IComparable;</exception>
        internal void ApplyFilter(SingleFilterInfo filterParts)
        {
            // Keeps only items whose property value satisfies the clause; items with a null value
            // are always dropped. = needs CompareTo to return 0, > a positive result, < a negative
            // one, and ~ a substring hit.
            List<T> filteredValues = new List<T>();

            //Check to make sure the type in implements IComparable.
            Type comparableInterface = TypeDescriptor.GetProperties(typeof(T))[filterParts.PropName].PropertyType.UnderlyingSystemType.GetInterface("IComparable");
            // Checked once per pass, before any item is examined, so an unsupported property
            // throws before the list is touched.
            if (comparableInterface == null)
            {
                throw new InvalidOperationException("Filtered property must implement IComparable.");
            }

            //Loop through the items and compare the property values with the CompareValue.
            using (IEnumerator<T> curT = base.GetEnumerator())
            {
                while (curT.MoveNext())
                {
                    T item = curT.Current;

                    //Get the value in this proprety.
                    if (filterParts.PropDesc.GetValue(item) != null)
                    {
                        //change IComparable to StringLikeComparable for Like operator
                        IComparable comparer;
                        if (filterParts.OperatorValue == FilterOperator.Like)
                        {
                            comparer = new StringLikeComparable(filterParts.PropDesc.GetValue(item));
                        }
                        else
                        {
                            comparer = filterParts.PropDesc.GetValue(item) as IComparable;
                        }
                        // CompareValue was converted by the property's own TypeConverter, so both
                        // sides share a type, e.g. Price > '100' compares against decimal 100.
                        int compareVal = comparer.CompareTo(filterParts.CompareValue);

                        //Trim rows from deletion as needed.
                        if (filterParts.OperatorValue == FilterOperator.EqualTo && compareVal == 0)
                        {
                            filteredValues.Add(item);
                        }
                        if (filterParts.OperatorValue == FilterOperator.GreaterThan && compareVal > 0)
                        {
                            filteredValues.Add(item);
                        }
                        if (filterParts.OperatorValue == FilterOperator.LessThan && compareVal < 0)
                        {
                            filteredValues.Add(item);
                        }
                        if (filterParts.OperatorValue == FilterOperator.Like && compareVal == 0)
                        {
                            filteredValues.Add(item);
                        }
                    }
                }
            }

            //Because of the way filtering work we need to remove all the items and just add 
            //the subset we want to filter by because a base BindingList only supports Remove\RemoveAt for deleting.
            ClearItems();
            
            //Loop through and add items back.
            foreach (T item in filteredValues)
            {
                // When called from the Filter setter, list events are off here, so these Adds are
                // not echoed into OriginalList.
                Add(item);
            }
        }
        /// <summary>
        /// Comparer for the ~ operator. It returns 0 when the search text occurs anywhere in the
        /// value ignoring case, 1 when it does not, and -1 when the argument is not a string; e.g.
        /// "Аспирин" ~ "спир" gives 0. The value is cast to string, so ~ only works on string
        /// properties.
        /// </summary>
        private class StringLikeComparable : IComparable
        {
            string text;
            public StringLikeComparable(object value)
            {
                text = (string)value;
            }

            public int CompareTo(object obj)
            {
                if (obj is string)
                {
                    string stringValueToFind = (string)obj;
                    if (text.ToLower().IndexOf(stringValueToFind.ToLower()) > -1)
                    {
                        return 0;
                    }
                    return 1;
                }
                return -1;
            }
        }

        /// <summary>
        /// Converts a List of SingleFilterInfo objects from a List of strings that contain the filter expressions.
        /// </summary>
        /// <param name="filterPart">The filter part.</param>
        /// <returns>Returns a List of SingleFilterInfo objects.</returns>
        internal List<SingleFilterInfo> ParseFilterList(string filterPart)
        {
            List<SingleFilterInfo> filterParts = new List<SingleFilterInfo>();

            string[] clauses = filterPart.Split(new char[] { '&' });
            foreach (string input in clauses)
            {
                filterParts.Add(ParseFilter(input));
            }

            return filterParts;
        }

        /// <summary>
        /// Converts a string that contains a single filter expression to a SingleFilterInfo object.
        /// </summary>
        /// <param name="filterPart">The filter part.</param>
        /// <returns>Returns a SingleFilterInfo object.</returns>
        /// <exception cref="System.InvalidOperationException">Thrown if filtering property does not exists in the T type.</exception>
        /// <exception cref="System.InvalidOperationException">Throw if no converter exists for filter.</exception>
        internal SingleFilterInfo ParseFilter(string filterPart)
        {
            // The property name has brackets and any " AND " or " and " removed. The value is only
            // the text between the first and second occurrence of the operator character.
            SingleFilterInfo filterParts = new SingleFilterInfo();

            //Find operator.
            filterParts.OperatorValue = DetermineFilterOperator(filterPart);
            if (filterParts.OperatorValue == FilterOperator.None)
            {
                throw new ArgumentException("Filter is not in the format: propName[<>=]'value'.");
            }

            //Get the filter parts.
            string[] vals = filterPart.Split((char)filterParts.OperatorValue);

            //Check to make sure the property is exists on the type T.
            filterParts.PropName = vals[0].Replace("[", "").Replace("]", "").Replace(" AND ", "").Replace(" and ", "").Trim();

            //Check the property in the filter exists in the generic type being used.
            PropertyDescriptor propDesc = TypeDescriptor.GetProperties(typeof(T))[filterParts.PropName];
            if (propDesc == null)
            {
                throw new InvalidOperationException("Specified property to filter " + filterParts.PropName + " on does not exist on type: " + typeof(T).Name);
            }
            filterParts.PropDesc = propDesc;

            //Get the comparison value.
            String compareVal = StripOffQuotes(vals[1]);

            //Use the property descriptor to get the type in order to perform comparison.
            try
            {
                //Convert string to CompareTo type.
                TypeConverter typeConverter = TypeDescriptor.GetConverter(propDesc.PropertyType);
                // ConvertFromString parses with the current culture, so decimal separators follow
                // the user's settings. Only NotSupportedException is translated; a FormatException
                // or other parse error propagates unchanged.
                filterParts.CompareValue = typeConverter.ConvertFromString(compareVal);

            }
            catch (NotSupportedException)
            {
                throw new InvalidOperationException("Specified filtervalue " + compareVal + " can not be convertedfrom string. Implement a type converter for " + propDesc.PropertyType.ToString());
            }

            return filterParts;
        }

        /// <summary>
        /// Determine the FilterOperator in the filter part.
        /// </summary>
        /// <param name="filterPart">The filter part.</param>
        /// <returns>Returns a FilterOperator value which is one of the operators: =, &lt;, &gt; or ~, or None if no operator is found.</returns>
        internal FilterOperator DetermineFilterOperator(string filterPart)
        {
            //determine equals operator
            if (Regex.IsMatch(filterPart, @"[^>^<^~]=")) return FilterOperator.EqualTo;

            //determine less than operator
            if (Regex.IsMatch(filterPart, @"<[^>^=^~]")) return FilterOperator.LessThan;

            //determine greater than operator
            if (Regex.IsMatch(filterPart, @"[^<]>[^=^~]")) return FilterOperator.GreaterThan;

            //determine LIKE operator
            if (Regex.IsMatch(filterPart, @"[^<^>^=]~")) return FilterOperator.Like;

            // Operators are tested in the order =, <, >, ~. Each pattern needs a character on one
            // side of the operator, so "=5" yields EqualTo only if something precedes the =, and
            // combinations such as "<=" match none of the rules (ParseFilter rejects them).
            return FilterOperator.None;
        }

        /// <summary>
        /// Strips the off quotes around value to filter by.
        /// </summary>
        /// <param name="filterPart">The filter part.</param>
        /// <returns>Returns a filter value s trimmed of all single quotes and whitespace.</returns>
        internal static string StripOffQuotes(string filterPart)
        {
            // Acts only when a quoted run of at least one character exists. It then removes the
            // first and last single quote and trims, e.g. " 'O'Brien' " becomes "O'Brien". An
            // unquoted value is returned untrimmed.
            if (Regex.IsMatch(filterPart, "'.+'"))
            {
                int index = filterPart.IndexOf('\'');
                filterPart = filterPart.Remove(index, 1);
                index = filterPart.LastIndexOf('\'');
                filterPart = filterPart.Remove(index, 1);
                filterPart = filterPart.Trim();
            }

            return filterPart;
        }
    }
}
