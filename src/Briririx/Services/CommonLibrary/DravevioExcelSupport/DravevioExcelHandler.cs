using System;
using System.IO;
using System.Collections.Specialized;
using PrireLin.Infrastructure.Exceptions;
using PrireLin.Infrastructure.Helper;
using Briririx.Services.CommonLibrary.Excel;
using Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport
{
    /// <summary>
    /// Provides methods to import data from an Excel-file which originally was generated using Automation BuilDer Excel reporting.
    /// </summary>
    public static class DravevioExcelHandler
    {
        #region Constants
        /// <summary>
        /// 0-based position of the column of the parsed COMMAND content
        /// </summary>
        private const int ColumnIndexCommand = 1;
        
        /// <summary>
        /// 0-based position of the column of the parsed IEC-61131-3 Object Identification content.
        /// </summary>
        private const int ColumnIndexControlStructure = 2;

        /// <summary>
        /// 0-based position of the column of the parsed Automation BuilDer OBJECT TYPE content
        /// </summary>
        private const int ColumnIndexObjectType = 3;

        /// <summary>
        /// 0-based position of the column of the parsed IEC-61131-3 Object Identification content of the PARENT object.
        /// </summary>
        private const int ColumnIndexParentControlStructure = 4;

        /// <summary>
        /// The required column name for COMMAND column.
        /// </summary>
        private const string ColumnNameCommand = "Command";
        
        /// <summary>
        /// The required column name for IEC-61131-3 Object Identification column
        /// </summary>
        private const string ColumnNameControlStructure = "Object Identification";
        
        /// <summary>
        /// The required column name for the Automation BuilDer PARENT CONTROL STRUCTURE column.
        /// </summary>
        private const string ColumnNameParentControlStructure = "Basic Property Structure/Control Structure.ParentObject";

        /// <summary>
        /// The required column name for Automation BuilDer OBJECT TYPE column.
        /// </summary>
        private const string ColumnNameObjectType = "Source Object";

        /// <summary>
        /// The suffix of each aspect columns.
        /// </summary>
        private const string AspectColumnNameSuffix = ".AspectName";

        /// <summary>
        /// The meta data for a control structure which allows to handle specials chars like < > " or leading and trailing blanks.
        /// </summary>
        private const string MetaControlStructure = "[DIRECT][Control Structure]";

        /// <summary>
        /// The meta data for a parent control structure which allows to handle specials chars like < > " or leading and trailing blanks.
        /// </summary>
        private const string MetaParentControlStructure = "[DIRECT][Control Structure]";

        /// <summary>
        /// The meta data for a DRAVEVIO object type.
        /// </summary>
        private const string MetaObjectType = "[DIRECT][Object Type Structure]";

        /// <summary>
        /// Maximum data row offset from header row.
        /// </summary>
        private const int MaxDataRowOffset = 5;
        #endregion Constants

        #region Read from Excel
        /// <summary>
        /// Parses the passed file in Automation BuilDer Excel reporting format and returns an staged DravevioItemCollection of all defined devices and objects.
        /// </summary>
        /// <param name="file">Absolute path of file.</param>
        /// <param name="worksheetName">Name of the worksheet in the excel file format. If <c>null</c> the first worksheet is taken.</param>
        /// <remarks>If an underlaying Excel process exists, it will be quit after the data is parsed.
        /// If you want to parse and extract data from many file and want to see better performance, use the appropriate <code>Parse</code> method overload which takes an <see cref="ExcelApplication"/> instance.</remarks>
        public static DravevioRoot ParseFile(string file, string worksheetName)
        {
            ExcelApplication excelInstance;
            // keepExcelOpen is false, so the Excel instance started for this call is always quit
            // and disposed before returning.
            return ParseFileInternal(null, false, out excelInstance, file, worksheetName, null, null);
        }

        /// <summary>
        /// Parses the passed file in Automation BuilDer Excel reporting format and returns an staged DravevioItemCollection of all defined devices and objects.
        /// </summary>
        /// <param name="excel">An <see cref="ExcelApplication"/> instance. Mustn't be null.</param>
        /// <param name="file">Absolute path of file.</param>
        /// <param name="worksheetName">Name of the worksheet in the excel file format. If <c>null</c> the first worksheet is taken.</param>
        /// <remarks>You have to pass an instance of <see cref="ExcelApplication"/> which will be used internally.
        /// After the all parsing is complete, you have to dispose the <see cref="ExcelApplication"/> instance manually.
        /// You can prevent all Excel reading and writing errors by disposing the <see cref="ExcelApplication"/> instance.
        /// Parsing data using this method is faster if you parse dozens of files.</remarks>
        public static DravevioRoot ParseFile(ExcelApplication excel, string file, string worksheetName)
        {
            ExcelApplication excelInstance;
            // A caller-supplied instance that survives parsing is left open for further use,
            // because keepExcelOpen is true; the caller disposes it.
            return ParseFileInternal(excel, true, out excelInstance, file, worksheetName, null, null);
        }

        /// <summary>
        /// Parses the passed file in Automation BuilDer Excel reporting format and returns an staged DravevioItemCollection of all defined devices and objects.
        /// </summary>
        /// <param name="excel">An <see cref="ExcelApplication"/> instance or <c>null</c>.</param>
        /// <param name="excelInstance">Returns the passed <see cref="ExcelApplication"/> instance if it has been passed to this method. If <c>null</c> has been passed as parameter value for 'excel'-parameter, the used Excel instance is returned.</param>
        /// <param name="file">Absolute path of file.</param>
        /// <param name="worksheetName">Name of the worksheet in the excel file format. If <c>null</c> the first worksheet is taken.</param>
        /// <remarks>Same as the other overloaded <see cref="ParseFile(ExcelApplication,string,string)"/> method except that <see cref="ExcelApplication"/> instance is returned.
        /// Use this method if you want to take control of the <see cref="ExcelApplication"/> instance.
        /// You can prevent all Excel reading and writing errors by disposing the <see cref="ExcelApplication"/> instance.
        /// If you do not pass an existing <see cref="ExcelApplication"/> instance, the one created in the methods is returned.
        /// Always ensure to dispose the <see cref="ExcelApplication"/> instance, either by yourself or using <seealso cref="DravevioExcelHandler"/> once again.</remarks>
        public static DravevioRoot ParseFile(ExcelApplication excel, out ExcelApplication excelInstance, string file, string worksheetName)
        {
            // With keepExcelOpen true, the instance, whether passed in or created here, is
            // returned through excelInstance and the caller must dispose it.
            return ParseFileInternal(excel, true, out excelInstance, file, worksheetName, null, null);
        }

        /// <summary>
        /// Parses the passed file in Automation BuilDer Excel reporting format and returns an staged DravevioItemCollection of all defined devices and objects.
        /// </summary>
        /// <param name="file">Absolute path of file.</param>
        /// <param name="worksheetName">Name of the worksheet in the excel file format. If <c>null</c> the first worksheet is taken.</param>
        /// <param name="preParseHook">A pre parse hook which can be used to perform custom operations before the parsing process takes place.</param>
        /// <param name="postParseHook">A post parse hook which can be used to perform custom operations after the parsing process has finished. The Excel data is disposed after the hook.
        /// <param name="excel" />, <param name="excelInstance" />,  <param name="file" />, <param name="preParseHook" /> and <param name="postParseHook" /> are passed to the hook as parameter in <see cref="ExcelEventArgs" />.</param>
        public static DravevioRoot ParseFile(string file, string worksheetName, ExcelEventHandler preParseHook, ExcelEventHandler postParseHook)
        {
            ExcelApplication excelInstance;
            return ParseFileInternal(null, false, out excelInstance, file, worksheetName, preParseHook, postParseHook);
        }

        /// <summary>
        /// Parses the passed file in Automation BuilDer Excel reporting format and returns an staged DravevioItemCollection of all defined devices and objects.
        /// </summary>
        /// <param name="excel">An <see cref="ExcelApplication"/> instance or <c>null</c>.</param>
        /// <param name="keepExcelOpen">Complete same as <code>excelInstance != null</code> if true.</param>
        /// <param name="excelInstance">Returns the passed <see cref="ExcelApplication"/> instance if it has been passed to this method. If <c>null</c> has been passed as parameter value for 'excel'-parameter, the used Excel instance is returned. If 'keepExcelOpen' is false, null is returned.</param>
        /// <param name="file">Absolute path of file.</param>
        /// <param name="worksheetName">Name of the worksheet in the excel file format. If <c>null</c> the first worksheet is taken.</param>
        /// <param name="preParseHook">A pre parse hook which can be used to perform custom operations before the parsing process takes place.</param>
        /// <param name="postParseHook">A post parse hook which can be used to perform custom operations after the parsing process has finished. The Excel data is disposed after the hook.
        /// <param name="excel" />, <param name="excelInstance" />,  <param name="file" />, <param name="preParseHook" /> and <param name="postParseHook" /> are passed to the hook as parameter in <see cref="ExcelEventArgs" />.</param>
        private static DravevioRoot ParseFileInternal(ExcelApplication excel, bool keepExcelOpen, out ExcelApplication excelInstance, string file, string worksheetName, ExcelEventHandler preParseHook, ExcelEventHandler postParseHook)
        {
            // The out parameter is assigned first so it is always set to null when an exception
            // escapes.
            excelInstance = null;

            // prepare collections
            DravevioItemCollection dataCollection = new DravevioItemCollection();

            // parse file and get worksheet
            try
            {
                // create excel
                if (excel == null)
                {
                    // A newly created instance quits on Dispose, so the finally block also closes
                    // Excel if parsing fails.
                    excel = new ExcelApplication(true);
                    excel.DisplayAlerts = false; // do not display any excel alerts
                }
                // A newly created instance suppresses alerts so a dialog cannot block an invisible
                // Excel. A caller's instance keeps its own setting.
                Workbook workbook;
                // open workbook and worksheet
                try
                {
                    // Any failure to open is wrapped in ExcelException with the file path, and the
                    // catch blocks below pass it on unchanged.
                    workbook = excel.Workbooks.Open(file);
                }
                catch (Exception error)
                {
                    throw new ExcelException("Error during opening of file '" + file + "'!" + Environment.NewLine + error.Message, error);
                }

                // call pre parse hook
                if (preParseHook != null)
                {
                    try
                    {
                        preParseHook(typeof(DravevioExcelHandler), new ExcelEventArgs(excel, workbook));
                    }
                    catch (Exception x)
                    {
                        throw new ExcelException("Error in pre parse hook of file '" + file + "'!" + Environment.NewLine + x.Message, x);
                    }
                }

                // The workbook is not closed separately; it goes away when Excel quits.
                Worksheet worksheet = workbook.Worksheets[worksheetName];

                // read and check at least the 4 mandatory column headers
                StringCollection columns = ReadColumns(worksheet);
                // CheckColumns throws on failure rather than returning a message, so the null
                // check after it never fires in the shown code.
                string checkColumnsResult = CheckColumns(columns);
                if (checkColumnsResult != null)
                    throw new ExcelException(checkColumnsResult);

                // start reading rows
                int row = GetRowOffset(worksheet, ColumnIndexControlStructure, ColumnIndexControlStructure, MaxDataRowOffset, false);
                // Looks for the first non-empty Object Identification cell in rows 2 to 5. If
                // there is none, the result is -1 and no items are read.
                if (row > 0)
                {
                    // The loop ends on the first row whose Command and Object Identification cells
                    // are both empty. Ignored, filtered and unknown rows with content are skipped
                    // without ending the loop.
                    DravevioItemCommand command;
                    string controlStructureString;
                    // Each cell is read through its own COM call, so large sheets are slow.
                    do
                    {
                        // parse basic properties first

                        command = ParseCommand(worksheet.Cells(row, ColumnIndexCommand).Value2 as string);
                        controlStructureString = worksheet.Cells(row, ColumnIndexControlStructure).Value2 as string;
                        if (!String.IsNullOrEmpty(controlStructureString)
                            && command != DravevioItemCommand.Ignore
                            && command != DravevioItemCommand.Filter
                            && command != DravevioItemCommand.Unknown)
                        {
                            // remove initial meta value
                            string requiredMeta = RemoveInitialMeta(ref controlStructureString);
                            // A structure cell must end its prefix with the exact meta text.
                            // Because the prefix runs up to the last ']', a ']' inside the path
                            // would break this check.
                            if (requiredMeta != DravevioExcelHandler.MetaControlStructure)
                                throw new ExcelException(string.Format("Unknown format of cell content in row {0}; column '{1}'. Expected content to start with '{2}'.", row, ColumnNameControlStructure, DravevioExcelHandler.MetaControlStructure));

                            // A prefix with nothing after it is skipped silently, unlike an empty
                            // parent or object type, which raises an error.
                            if (controlStructureString.Length > 0)
                            {
                                // evaluate PARENT CONTROL STRUCTURE , which is mandatory
                                string parentStructureString = worksheet.Cells(row, ColumnIndexParentControlStructure).Value2 as string;
                                // remove mandatory meta value
                                requiredMeta = RemoveInitialMeta(ref parentStructureString);
                                // The parent is compared against MetaControlStructure.
                                // MetaParentControlStructure holds the same text, so the result is
                                // the same.
                                if (requiredMeta != DravevioExcelHandler.MetaControlStructure)
                                    throw new ExcelException(string.Format("Unknown format of cell content in row {0}; column '{1}'. Expected content to start with '{2}'.", row, ColumnNameParentControlStructure, DravevioExcelHandler.MetaControlStructure));

                                // An empty parent would leave the item unattached in BuildLevel,
                                // so it is rejected here.
                                if (parentStructureString.Length == 0)
                                    throw new ExcelException(string.Format("Cell content in row {0}; column '{1}' must not be empty.", row, ColumnNameParentControlStructure));

                                // evaluate the source / object type
                                string sourceObjectTreeString = worksheet.Cells(row, ColumnIndexObjectType).Value2 as string;
                                // remove meta value
                                requiredMeta = RemoveInitialMeta(ref sourceObjectTreeString);
                                // This error message names the export option that makes the source
                                // column contain the full type path.
                                if (requiredMeta != DravevioExcelHandler.MetaObjectType)
                                    throw new ExcelException(string.Format("Unknown format of cell content in row {0}; column '{1}'. Expected content to start with '{2}'. It is required to have 'Show Path in Source Column' option set in BDM settings.", row, ColumnNameObjectType, DravevioExcelHandler.MetaObjectType));

                                if (sourceObjectTreeString.Length == 0)
                                    throw new ExcelException(string.Format("Cell content in row {0}; column '{1}' must not be empty.", row, ColumnNameObjectType));

                                // create dynamic enumerated properties
                                AspectPropertyCollection properties = new AspectPropertyCollection();
                                // Aspect columns end with ".AspectName". Each one starts a group,
                                // and the property columns that follow belong to it until the next
                                // aspect column.
                                string currentAspect = null;
                                string currentPropertyValue = null;
                                // Scanning starts at the parent column. That header does not end
                                // with the aspect suffix and no aspect is set yet, so it is
                                // effectively skipped.
                                for (int currentColumnIndex = ColumnIndexParentControlStructure; currentColumnIndex < columns.Count; currentColumnIndex++)
                                // start per required aspect property column
                                {
                                    // set possible new aspect value
                                    if (columns[currentColumnIndex].EndsWith(DravevioExcelHandler.AspectColumnNameSuffix))
                                    {
                                        // currentPropertyValue holds the aspect cell's value. A
                                        // row with an empty aspect cell contributes no properties
                                        // for that whole group.
                                        currentAspect = columns[currentColumnIndex];
                                        currentPropertyValue = worksheet.Cells(row, currentColumnIndex).Value2 as string;
                                        continue;
                                    }

                                    // skip if no aspect property has been defined, yet
                                    if (currentPropertyValue == null)
                                        continue;

                                    // get value from current cell
                                    object propertyValue = worksheet.Cells(row, currentColumnIndex).Value2;

                                    // skip if value is empty
                                    if (propertyValue == null)
                                        continue;

                                    // Non-string cells such as numbers are stored as their
                                    // ToString text, which depends on the current culture.
                                    string propertyStringValue = propertyValue.ToString();
                                    if (propertyStringValue == null || propertyStringValue.Length == 0)
                                        continue;

                                    // collect property
                                    properties.Add(new AspectProperty(columns[currentColumnIndex], propertyStringValue, currentPropertyValue, currentAspect));
                                }

                                // unescape part structure and object path, split by '.'
                                string[] partStructure = StringUtils.SplitAndUnescapeString(controlStructureString, '.', '\\', ".");
                                // Paths are split on '.', with '\' used as escape, so "A\.B.C"
                                // becomes ["A.B", "C"].
                                string[] sourceObjectTree = StringUtils.SplitAndUnescapeString(sourceObjectTreeString, '.', '\\', ".");

                                // The item's name is the last segment of its own path. The factory
                                // may return null, and such rows are dropped without an error.
                                DravevioItem item = DravevioItemFactory.CreateDravevioItem(sourceObjectTree, partStructure[partStructure.Length - 1], properties);
                                // Parent paths are held in Tag until BuildLevel matches them and
                                // clears it. Items never matched keep their Tag and are left out
                                // of the tree.
                                if (item != null)
                                {
                                    // add command attribute 
                                    item.Command = command;
                                    // store parent control structure temporarily in 'Tag' property
                                    item.Tag = StringUtils.SplitAndUnescapeString(parentStructureString, '.', '\\', ".");
                                    // Items are kept in sheet order, which also becomes the child
                                    // order within each parent.
                                    dataCollection.Add(item);
                                }
                            }
                        }
                        // Advances past every row, including skipped ones.
                        row++;
                    } while (!String.IsNullOrEmpty(controlStructureString) || command != DravevioItemCommand.None);
                }

                // call post parse hook
                if (postParseHook != null)
                {
                    try
                    {
                        postParseHook(typeof(DravevioExcelHandler), new ExcelEventArgs(excel, workbook));
                    }
                    catch (Exception x)
                    {
                        throw new ExcelException("Error in post parse hook of file '" + file + "'!" + Environment.NewLine + x.Message, x);
                    }
                }

                // keepExcelOpen decides who owns the instance from here: either this method ends
                // it, or it is handed back through excelInstance.
                if (!keepExcelOpen)
                {
                    // dispose excel
                    excel.DisplayAlerts = true;
                    // Alerts are switched back on before quitting.
                    excel.Quit();
                    // Close and dispose object to prevent process locks.
                    excel.Dispose();
                    // Set to null so the finally block does not dispose the instance a second
                    // time.
                    excel = null;
                    // Waits up to 3 s for windowless Excel processes to exit, then kills them,
                    // including those from other callers.
                    ExcelApplication.EnsureExcelProcessesAreClosed(TimeSpan.FromSeconds(3));
                }
                else
                {
                    // give back excel instance
                    excelInstance = excel;
                    // Set to null so the finally block does not dispose the instance that is now
                    // owned by the caller.
                    excel = null; // prevent disposing
                }
            }
            catch (ExcelException x)
            {
                // ExcelException is rethrown unchanged with its stack trace kept; any other
                // exception is wrapped in UnexpectedExcelException.
                ExceptionHelper.PreserveFullStackTrace(x);
                throw;
            }
            catch (Exception x)
            {
                // COM errors, invalid casts and failures inside the pre or post hooks that are not
                // ExcelException all end up here.
                throw new UnexpectedExcelException(x);
            }
            finally
            {
                // dispose excel if something failed in try block and we still have the instance
                if (excel != null)
                {
                    // Only reached if an exception occurred. A caller-supplied instance is
                    // disposed here too, and it quits only if its own QuitOnDispose is set.
                    excel.Dispose();
                    ExcelApplication.EnsureExcelProcessesAreClosed(TimeSpan.FromSeconds(3));
                }
            }

            // The tree is built after Excel has been released, so BuildLevel does not touch COM.
            DravevioRoot root = new DravevioRoot();

            // now that all items are gathered, build device/object level as ordered by IEC Control Structure pattern.
            if (dataCollection.Count > 0)
                DravevioExcelHandler.BuildLevel(root, dataCollection);

            // An empty sheet gives a root with no children, never null.
            return root;
        }

        /// <summary>
        /// Iterates recursively through current item and its potential child items to build up equivalent item collection level deep.
        /// </summary>
        /// <param name="currentParent">Current parent node, either <see cref="DravevioRoot"/> or a subclass of <see cref="BaseDevice"/> or <see cref="BaseObject"/>.</param>
        /// <param name="items">The referenced collection of <see cref="DravevioItem"/> the current parent should belong to.</param>
        private static void BuildLevel(DravevioItem currentParent, DravevioItemCollection items)
        {
            // The root's path is ["Root"], so top-level rows must name "Root" as their parent.
            string[] currentParentPart = currentParent.GetFullPath();
            foreach (DravevioItem item in items)
            {
                string[] itemParentStructure = item.Tag as string[];
                // Every level scans the whole collection, so building the tree costs O(n·depth).
                // An item that is its own ancestor would make this recurse without end.
                if (ArrayUtils.ArrayEquals(itemParentStructure, currentParentPart))
                {
                    // An item whose Tag matches more than one parent path is added under each of
                    // them; the first match clears Tag, so in practice it attaches only once.
                    currentParent.Items.Add(item);
                    item.Tag = null; // clear temporary property value
                    // if item is instance of IContainerItem, start recursive method again to evaluate child items
                    if (item.IsContainerItem)
                        BuildLevel(item, items);
                }
            }
        }

        #endregion Read from Excel

        #region Write to Excel
        /// <summary>
        /// Writes data to the passed file in Automation BuilDer Excel reporting format.
        /// </summary>
        /// <param name="file">Absolute path of file. If it does not exist, it will be created.</param>
        /// <param name="worksheetName">Name of the worksheet in the excel file format. If <c>null</c> the first worksheet of the file -if existent- is taken or the default worksheet name is used and added.</param>
        /// <param name="data">The DravevioItemCollection to be writte to the file.</param>
        /// <param name="preWriteHook">A pre write hook which can be used to perform custom operations before the writing process takes place.</param>
        /// <param name="postWriteHook">A post write hook which can be used to perform custom operations after the writing process has finished. The Excel data is disposed after the hook.
        /// <param name="excel" />, <param name="excelInstance" />,  <param name="file" />, <param name="preParseHook" /> and <param name="postParseHook" /> are passed to the hook as parameter in <see cref="ExcelEventArgs" />.</param>
        public static bool WriteFile(string file, string worksheetName, DravevioItemCollection data, ExcelEventHandler preWriteHook, ExcelEventHandler postWriteHook)
        {
            // The write always uses a new Excel instance that quits on dispose; a caller's
            // instance cannot be passed in.
            try
            {
                // If something fails, the using block disposes Excel, which quits it, but the
                // process check below is skipped.
                using (ExcelApplication excel = new ExcelApplication(true))
                {
                    excel.DisplayAlerts = false; // do not display any excel alerts
                    Workbook workbook;
                    // open workbook and worksheet, or create a new one
                    if (File.Exists(file))
                    {
                        // open existent file
                        try
                        {
                            // An existing file must already have the four required headers,
                            // otherwise CheckColumns rejects it.
                            workbook = excel.Workbooks.Open(file);
                        }
                        catch (Exception x)
                        {
                            throw new ExcelException("Error opening file '" + file + "'!" + Environment.NewLine + x.Message, x);
                        }
                    }
                    else
                    {
                        // create new file
                        workbook = excel.Workbooks.Add();
                    }

                    // call pre write hook
                    if (preWriteHook != null)
                    {
                        try
                        {
                            preWriteHook(typeof(DravevioExcelHandler), new ExcelEventArgs(excel, workbook));
                        }
                        catch (Exception x)
                        {
                            throw new ExcelException("Error in pre write hook of file '" + file + "'!" + Environment.NewLine + x.Message, x);
                        }
                    }

                    // get worksheet
                    Worksheet worksheet = workbook.Worksheets[worksheetName];

                    // read and check at least the 4 mandatory column headers
                    StringCollection columns = ReadColumns(worksheet);
                    string checkColumnsResult = CheckColumns(columns);
                    if (checkColumnsResult != null)
                        throw new ExcelException(checkColumnsResult);

                    // get row number where to start writing; we need to take care the 4 column header rows 
                    int row = GetRowOffset(worksheet, ColumnIndexControlStructure, 2, MaxDataRowOffset, true);
                    // In the error message a null worksheetName is shown as empty text.
                    if (row < 0)
                        throw new ExcelException("Can not write data! Specified worksheet '" + worksheetName + "' is not empty.");

                    // write all items
                    foreach (DravevioItem item in data)
                        WriteItem(item, ref row, worksheet, columns);

                    // call post parse hook
                    if (postWriteHook != null)
                    {
                        try
                        {
                            postWriteHook(typeof(DravevioExcelHandler), new ExcelEventArgs(excel, workbook));
                        }
                        catch (Exception x)
                        {
                            throw new ExcelException("Error in post write hook of file '" + file + "'!" + Environment.NewLine + x.Message, x);
                        }
                    }

                    // save file, always save as xls or xlsx for higher version
                    try
                    {
                        // Save is chosen by whether the file existed at this point, which matches
                        // the open-or-create choice above.
                        if (File.Exists(file))
                            workbook.Save();
                        else
                        {
                            // we need to remove the extension if it is an Excel one, it would lead to an error otherwise
                            if (file.EndsWith(".xls"))
                                file = file.Substring(0, file.Length - 4);
                            else if (file.EndsWith(".xlsx"))
                                file = file.Substring(0, file.Length - 5);
                            // An extension is added only if the name still contains a '.' after a
                            // position greater than 0, e.g. "C:\out\a.xls" becomes "C:\out\a" and
                            // then "C:\out\a.xlsx" on Excel 12 or later.
                            if (file.IndexOf('.') > 0)
                                if (excel.VersionNumber >= 12)
                                    file = file + ".xlsx";
                                else
                                    file = file + ".xls";
                            // Called with only the file name, so Excel chooses the file format.
                            workbook.SaveAs(file);
                        }
                    }
                    catch (Exception x)
                    {
                        throw new ExcelException("Error saving file '" + file + "'!" + Environment.NewLine + x.Message, x);
                    }

                    // Quit runs inside the using block, so the Dispose that follows does not quit
                    // again.
                    excel.DisplayAlerts = true;
                    excel.Quit();
                }

                // Runs only on success and kills any windowless Excel still running after 3 s.
                ExcelApplication.EnsureExcelProcessesAreClosed(TimeSpan.FromSeconds(3));
            }
            catch (ExcelException x)
            {
                ExceptionHelper.PreserveFullStackTrace(x);
                // Returns true on every normal path; failures are reported only by exceptions.
                throw;
            }
            catch (Exception x)
            {
                throw new UnexpectedExcelException(x);
            }

            return true;
        }

        /// <summary>
        /// Writes instance attributes of <see cref="DravevioItem"/>-subtypes.
        /// </summary>
        /// <param name="item">The item to write.</param>
        /// <param name="row">The begin row which belongs to 'item'. The param is increased so it keeps pointing to the row right below the last attribute written.</param>
        /// <param name="worksheet">The reference to the worksheet to write to.</param>
        /// <param name="columns">Referenced instance of the referenced '<see cref="StringCollection"/>' holding all found column names.</param>
        private static void WriteItem(DravevioItem item, ref int row, Worksheet worksheet, StringCollection columns)
        {
            // get cached values
            string[] objectStructure = item.GetFullPath();
            // Path and type are read once per item and reused for the cells below.
            string[] objectTypeStructure = item.TypeStructure;

            // write basic properties first
            worksheet.Cells(row, ColumnIndexCommand).Value2 = GetCommandValue(item.Command);
            // A comment row writes only the command and the comment text, with no meta prefix, so
            // reading it back fails the meta check unless the command makes it skipped.
            if (item is CommentItem)
                worksheet.Cells(row, ColumnIndexControlStructure).Value2 = ((CommentItem)item).Comment;
            else
            {
                // The prefixes and escaping mirror what ParseFileInternal expects when it reads
                // the sheet back.
                worksheet.Cells(row, ColumnIndexControlStructure).Value2 = DravevioExcelHandler.MetaControlStructure + StringUtils.EscapeAndJoinStrings(objectStructure, '.', '\\', ".");
                if (objectTypeStructure != null && objectTypeStructure.Length > 0)
                    worksheet.Cells(row, ColumnIndexObjectType).Value2 = DravevioExcelHandler.MetaObjectType + StringUtils.EscapeAndJoinStrings(objectTypeStructure, '.', '\\', ".");
                else
                    worksheet.Cells(row, ColumnIndexObjectType).Value2 = null;
                // With no parent the parent cell is left untouched, and an item without a parent
                // cell fails on re-import.
                if (item.Parent != null)
                {
                    string[] parentPath = item.Parent.GetFullPath();
                    if (parentPath != null && parentPath.Length > 0)
                        worksheet.Cells(row, ColumnIndexParentControlStructure).Value2 = DravevioExcelHandler.MetaParentControlStructure + StringUtils.EscapeAndJoinStrings(parentPath, '.', '\\', ".");
                    else
                        worksheet.Cells(row, ColumnIndexParentControlStructure).Value2 = null;
                }

                // write object properties
                foreach (AspectProperty property in item.AspectProperties)
                    WriteProperty(property, row, worksheet, columns);
            }
            // The row is advanced for comment items as well, so every item uses exactly one row.
            row++;
        }

        /// <summary>
        /// Writes an attribute of an <see cref="DravevioItem"/>-subtype.
        /// </summary>
        /// <param name="property">The property to write.</param>
        /// <param name="row">The row in the current worksheet to write to.</param>
        /// <param name="worksheet">The reference to the worksheet to write to.</param>
        /// <param name="columns">Referenced instance of the referenced '<see cref="StringCollection"/>' holding all found column names.</param>
        private static void WriteProperty(AspectProperty property, int row, Worksheet worksheet, StringCollection columns)
        {
            // get position of aspect column
            int aspectPosition = -1;
            // The match is exact and case-sensitive, and the first column with that header is
            // used.
            for (int i = 0; i < columns.Count; i++)
            {
                if (columns[i] == property.AspectColumn)
                {
                    aspectPosition = i;
                    break;
                }
            }

            // write aspect and property if they have been found
            if (aspectPosition >= 0)
            {
                int propertyPosition = -1;
                // The property is looked for only between its aspect column and the next aspect
                // column, so the same property name can appear under several aspects.
                for (int i = aspectPosition + 1; i < columns.Count && !columns[i].EndsWith(AspectColumnNameSuffix); i++)
                {
                    if (columns[i] == property.PropertyColumn)
                    {
                        propertyPosition = i;
                        break;
                    }
                }

                // A property whose aspect or property column is missing from the sheet is skipped
                // silently.
                if (propertyPosition >= 0)
                {
                    // The aspect column holds the aspect value and the property column holds the
                    // property value, matching how the reader pairs them.
                    worksheet.Cells(row, aspectPosition).Value2 = property.Aspect;
                    worksheet.Cells(row, propertyPosition).Value2 = property.Value;
                }
            }
        }
        #endregion Write to Excel

        #region Common Helper Methods
        /// <summary>
        /// Parses Automation BuilDer COMMAND values into <see cref="DravevioItemCommand"/>.
        /// </summary>
        /// <param name="command">String value of command to parse; Automation BuilDer command values: 'Ignore', 'Filter:' and 'Delete'</param>
        /// <returns>The parsed <see cref="DravevioItemCommand"/> representing the passed value from the Excel cell.</returns>
        private static DravevioItemCommand ParseCommand(string command)
        {
            // Empty or null gives None, and with an empty Object Identification that ends the read
            // loop. Any other text that is not a known keyword gives Unknown, and the row is
            // skipped.
            if (!String.IsNullOrEmpty(command))
            {
                // Comparison ignores case through the invariant culture. Surrounding spaces are
                // not trimmed, so " delete" gives Unknown.
                command = command.ToLower(System.Globalization.CultureInfo.InvariantCulture);
                if (command == "delete")
                    return DravevioItemCommand.Delete;
                else if (command == "ignore")
                    return DravevioItemCommand.Ignore;
                else if (command == "remove")
                    return DravevioItemCommand.Remove;
                else if (command == "new")
                    return DravevioItemCommand.New;
                else if (command == "place")
                    return DravevioItemCommand.Place;
                else if (command == "filter:")
                    return DravevioItemCommand.Filter;
                else
                    return DravevioItemCommand.Unknown;
            }
            else
                return DravevioItemCommand.None;
        }

        /// <summary>
        /// Converts an <see cref="DravevioItemCommand"/> into its Automation BuilDer COMMAND value.
        /// </summary>
        /// <param name="command">The command to convert.</param>
        /// <returns>The string value to write into the Excel cell, or null if there is none.</returns>
        private static string GetCommandValue(DravevioItemCommand command)
        {
            // Mirrors ParseCommand, so every parsed command writes back the same lowercase text.
            // Unknown writes null.
            switch (command)
            {
                case DravevioItemCommand.None:
                    return null;
                case DravevioItemCommand.Delete:
                    return "delete";
                case DravevioItemCommand.Ignore:
                    return "ignore";
                case DravevioItemCommand.Remove:
                    return "remove";
                case DravevioItemCommand.New:
                    return "new";
                case DravevioItemCommand.Place:
                    return "place";
                case DravevioItemCommand.Filter:
                    return "filter:";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Auto scans the worksheet and read in the values of the columns for returning a <see cref="StringCollection"/>.
        /// </summary>
        /// <param name="worksheet">The worksheet to scan.</param>
        /// <returns>A list of all column names found in worksheet, prefix it by a missing zero-element which is not there in worksheet.</returns>
        private static StringCollection ReadColumns(Worksheet worksheet)
        {
            StringCollection columns = new StringCollection();
            int column = 1;
            string columnName;
            do
            {
                // Reads row 1 until the first empty cell, so a gap in the headers hides every
                // column after it.
                columnName = worksheet.Cells(1, column).Value2 as string;
                if (!String.IsNullOrEmpty(columnName))
                {
                    columns.Add(columnName);
                    column++;
                }
            } while (!String.IsNullOrEmpty(columnName));

            // add "zero"-element to collection to make up for "missing" zero-element of excel cells indexer.
            if (columns.Count > 0)
                columns.Insert(0, String.Empty);
            // With no headers the list is left empty, and CheckColumns then rejects it because
            // there are fewer than 5 entries.
            return columns;
        }

        /// <summary>
        /// Checks the passed columns <see cref="StringCollection"/> which has
        /// been got from <see cref="ReadColumns"/> to have the following column header names:
        ///    [1]Command;[2]Object Identification;[3]Source Object;[4]Basic Property Structure/Control Structure.ParentObject;[...];[...]
        /// </summary>
        /// <param name="columns">The <see cref="StringCollection"/> as returned from <see cref="ReadColumns"/>; that is first entry, an "initial" entry is missing and intentional.</param>
        /// <returns>Null if everything went fine; otherwise an <see cref="ExcelException"/> is thrown.</returns>
        private static string CheckColumns(StringCollection columns)
        {
            // check if we have retrieved at least 4 columns (+ 1 "zero"-entry)
            if (columns.Count < 5)
                throw new ExcelException(string.Format("Invalid number of columns in worksheet detected. At least the 4 mandatory columns ('{0}', '{1}', '{2}', '{3}') have to be present!", ColumnNameCommand, ColumnNameControlStructure, ColumnNameObjectType, ColumnNameParentControlStructure));

            // check columns headers
            if (columns[ColumnIndexCommand] != ColumnNameCommand)
                throw new ExcelException(string.Format("Column {4} has wrong type! {3}Expected '{0}'; {3}Is '{1}'", ColumnNameCommand, columns[ColumnIndexCommand], columns[ColumnIndexCommand], Environment.NewLine, ColumnIndexCommand));
            // Header names are compared exactly and case-sensitively.
            if (columns[ColumnIndexControlStructure] != ColumnNameControlStructure)
                throw new ExcelException(string.Format("Column {4} has wrong type! {3}Expected '{0}'; {3}Is '{1}'", ColumnNameControlStructure, columns[ColumnIndexControlStructure], columns[ColumnIndexControlStructure], Environment.NewLine, ColumnIndexControlStructure));
            if (columns[ColumnIndexObjectType] != ColumnNameObjectType)
                throw new ExcelException(string.Format("Column {4} has wrong type! {3}Expected '{0}'; {3}Is '{1}'", ColumnNameObjectType, columns[ColumnIndexObjectType], columns[ColumnIndexObjectType], Environment.NewLine, ColumnIndexObjectType));
            if (columns[ColumnIndexParentControlStructure] != ColumnNameParentControlStructure)
                throw new ExcelException(string.Format("Column {4} has wrong type! {3}Expected '{0}'; {3}Is '{1}'", ColumnNameParentControlStructure, columns[ColumnIndexParentControlStructure], columns[ColumnIndexParentControlStructure], Environment.NewLine, ColumnIndexParentControlStructure));

            // Always null: every failure throws instead of returning a message.
            return null;
        }

        /// <summary>
        /// Calculates the actual row offset (which would be the data start row) in the currently used worksheet.
        /// </summary>
        /// <param name="worksheet">The current worksheet to check.</param>
        /// <param name="indicatorColumnIndex">The column which is used to indicate if the wanted cell is either taken or free.</param>
        /// <param name="initialRowIndex">The row index to start looking at in worksheet.</param>
        /// <param name="maxRowIndex">The maximum rowIndex to look at. Must be greater than 0 since it is the ending of the evaluation process.</param>
        /// <param name="emptyCellDesired">Indicates whatever the search algorithm tries to find an empty data cell or a used one.</param>
        /// <returns>The calculated offset cell's row index or -1 if wasn't able to find the intended cell.</returns>
        private static int GetRowOffset(Worksheet worksheet, int indicatorColumnIndex, int initialRowIndex, int maxRowIndex, bool emptyCellDesired)
        {
            // The XOR flips the test: when looking for an empty cell it skips filled rows,
            // otherwise it skips empty rows. maxRowIndex is an absolute row number, inclusive.
            int rowOffset = initialRowIndex;
            while (rowOffset <= maxRowIndex && ((worksheet.Cells(rowOffset, indicatorColumnIndex).Value2 == null) ^ emptyCellDesired))
                rowOffset++;

            // -1 means no suitable row was found between initialRowIndex and maxRowIndex.
            if (rowOffset > maxRowIndex)
                return -1;
            else
                return rowOffset;
        }

        /// <summary>
        /// Removes a leading meta data delimiting value.
        /// </summary>
        /// <param name="value">The original value from the respective cell of Excel; MUST HAVE a meta data delimited value at the beginning!</param>
        /// <returns>The meta data value if found, null otherwise to indicate that passed in value has not had a valid meta data delimited value.</returns>
        private static string RemoveInitialMeta(ref string value)
        {
            string metaValue = null;
            if (value != null)
            {
                // The prefix runs up to the last ']', so "[DIRECT][Control Structure]A.B" leaves
                // "A.B". A ']' inside the data would be taken as part of the prefix.
                int metaEnd = value.LastIndexOf(']');
                if (metaEnd >= 0)
                {
                    metaValue = value.Substring(0, metaEnd + 1);
                    value = value.Substring(metaEnd + 1);
                }
            }
            // Null input or a value with no ']' returns null and leaves value unchanged, so the
            // caller's meta comparison fails and it throws.
            return metaValue;
        }
        #endregion Common Helper Methods
    }
}
