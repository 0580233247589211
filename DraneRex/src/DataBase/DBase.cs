using System;
using System.IO;
using DraneRex.Core;

namespace DraneRex.DataBase
{
    /// <summary>
    /// База данных устройства (SQLite): файл создаётся при первом запуске вместе со всеми таблицами.
    /// </summary>
    public class DBase
    {
        /// <summary>
        /// This value is compared with the file's user_version, which SQLite reports as 0 for a
        /// file that was never stamped. With the value 1, a new file is built and a stamped file is
        /// skipped. Raising the number alone does not migrate a file: on an existing file the whole
        /// list would run again, and SQLite rejects CREATE TABLE for a name that already exists.
        /// The first statement would therefore fail before the new stamp is written. A schema
        /// change needs statements that only add what an older file lacks.
        /// </summary>
        private const int SCHEMA_VERSION = 1;

        /// <summary>
        /// Таблицы базы: справочники, загруженные с сервера, и данные процессов (STJob - сессии, STLog - журналы
        /// сканирования, STDoc/STSpec - документы и их спецификации).
        /// </summary>
        private static readonly string[] Schema = new string[]
        {
            "CREATE TABLE STBarDef (Prefix TEXT, Len INTEGER)",
            "CREATE TABLE STCard (RemainStart REAL, IDClass INTEGER, Article TEXT, ShortName TEXT, Country TEXT, Measurement TEXT, Price REAL, Flags REAL, MasurementId INTEGER, IsMarketingPrice INTEGER, IsMarked INTEGER, IsNonMarkRemain INTEGER, CodeTNVED TEXT, IsPricersForTenth INTEGER, SaleYesterday REAL, IsOSU INTEGER, IsWeight INTEGER, IsAlcohol INTEGER, RemainCurrent REAL, ShowLevel REAL, IsInMatrix INTEGER, SubArticle TEXT NOT NULL DEFAULT '', DataType INTEGER, DataSubType INTEGER, CardComment TEXT, MarketingData TEXT, PRIMARY KEY (Article, SubArticle))",
            "CREATE TABLE STCardClass (ID INTEGER, Tree TEXT, Name TEXT, NormTree TEXT)",
            "CREATE TABLE STCardMatrix (ID INTEGER, Article TEXT)",
            "CREATE TABLE STCardMatrixClass (ID INTEGER, Tree TEXT, Name TEXT, NormTree TEXT)",
            "CREATE TABLE STCardProducer (Name TEXT, Article TEXT, PRIMARY KEY (Article))",
            "CREATE TABLE STCardProperties (Article TEXT, PropVal TEXT, PropID TEXT, PropName TEXT, PRIMARY KEY (Article, PropID))",
            "CREATE TABLE STClient (ID INTEGER, Name TEXT, PRIMARY KEY (ID))",
            "CREATE TABLE STDiscReason (Reason TEXT, ID INTEGER, PRIMARY KEY (ID))",
            "CREATE TABLE STEgaisArticles (Article TEXT, AlcCode TEXT, PRIMARY KEY (Article, AlcCode))",
            "CREATE TABLE STInsertionDoc (Path TEXT, Comment TEXT, IsSended INTEGER)",
            "CREATE TABLE STLastPriceDate (Article TEXT, PriceDate TEXT, PRIMARY KEY (Article))",
            "CREATE TABLE STLayout (Description TEXT, Article TEXT, PRIMARY KEY (Article))",
            "CREATE TABLE STMarksWE (DocID TEXT, DocType TEXT, Mark TEXT)",
            "CREATE TABLE STMeasurement (ID INTEGER, Name TEXT, Abbrev TEXT, Prec INTEGER, MesType INTEGER, UnitName TEXT, IDParent INTEGER, RateParent REAL, BaseType INTEGER, Code TEXT, CodeISO TEXT, PRIMARY KEY (ID))",
            "CREATE TABLE STMessagesIn (Employee TEXT, MessageTime TEXT, IsReaded TEXT, Message TEXT)",
            "CREATE TABLE STMessagesOut (Employee TEXT, MessageTime TEXT, Message TEXT)",
            "CREATE TABLE STOrderORCV (ID TEXT, GUID TEXT)",
            "CREATE TABLE STPlanogramma (Id TEXT, DimX REAL, DimY REAL)",
            "CREATE TABLE STPlanogrammaShelfs (UnitId INTEGER, ShelfId INTEGER, Height REAL, Depth REAL, PRIMARY KEY (UnitId, ShelfId))",
            "CREATE TABLE STPlanogrammaUnits (Id INTEGER, TypeId INTEGER, DimX REAL, DimY REAL, PosX REAL, Title TEXT, PosY REAL, Rotation REAL, TypeName TEXT, PRIMARY KEY (Id))",
            "CREATE TABLE STPlanogrammaZones (UnitId INTEGER, ShelfId INTEGER, DimX REAL, DimY REAL, Article TEXT, PosX REAL, IdClass INTEGER, PosY REAL, Layers INTEGER, Quantity REAL, PackId INTEGER, PackName TEXT, PackQuantity REAL)",
            "CREATE TABLE STPriceListCategory (ID INTEGER, Category TEXT, PRIMARY KEY (ID))",
            "CREATE TABLE STPriceType (ID INTEGER, Name TEXT, PRIMARY KEY (ID))",
            "CREATE TABLE STProcDocPK (ID TEXT, ProcID TEXT, ProcType TEXT, PRIMARY KEY (ID))",
            "CREATE TABLE STProcessClassif (ID INTEGER)",
            "CREATE TABLE STProcessInvZones (ID INTEGER, Name TEXT)",
            "CREATE TABLE STProcessUnitsPG (ID INTEGER, Type INTEGER, Name TEXT)",
            "CREATE TABLE STProdZone (ID INTEGER, Title TEXT, PRIMARY KEY (ID))",
            "CREATE TABLE STStoreLocations (ID INTEGER, Name TEXT, IDClass INTEGER, LocType INTEGER, ParentLoc INTEGER, PRIMARY KEY (ID))",
            "CREATE TABLE STStoreUnits (Article TEXT, BarCode TEXT, SubArticle TEXT, Quantity REAL, PRIMARY KEY (BarCode))",
            "CREATE TABLE STSubArticleRemain (Article TEXT, SubArticle TEXT, RemainStart REAL)",
            "CREATE TABLE STSupplyDateORDZ (Article TEXT, SupplyDate TEXT, Quantity REAL)",
            "CREATE TABLE STSysInfo (ParamValue TEXT, ParamName TEXT, PRIMARY KEY (ParamName))",
            "CREATE TABLE STUserOp (ID INTEGER, Title TEXT, SysOp INTEGER, PRIMARY KEY (ID))",
            "CREATE TABLE STArticlesDISC (DiscBarcode TEXT, Article TEXT, DiscArticle TEXT, DiscName TEXT, DiscPrice REAL, PRIMARY KEY (Article, DiscArticle))",
            "CREATE TABLE STArticlesORDZ (DisplayItem INTEGER, Article TEXT, ShowLevel REAL, MaxLevel REAL, MinLevel REAL, SaleRate REAL, SupplyDate TEXT, OrderOffer REAL, PackSize REAL, MinQuantity REAL, SupplRemain REAL, AwaitedQuantity REAL, IsMarketingCQ INTEGER, QuantityWI REAL, PRIMARY KEY (Article))",
            "CREATE TABLE STArticlesPORD (Article TEXT, ShowLevel REAL, MaxLevel REAL, MinLevel REAL, SaleRate REAL, PackSize REAL, MinQuantity REAL, MarketingData TEXT, PRIMARY KEY (Article))",
            "CREATE TABLE STArticlesRALLEMEX (Article TEXT, SupplyDate TEXT, ShowLevel REAL, OrderOffer REAL, MaxLevel REAL, MinLevel REAL, SaleRate REAL, Remain REAL, PackSize REAL, IsInMatrix INTEGER, MinQuantity REAL, SupplRemain REAL, PRIMARY KEY (Article))",
            "CREATE TABLE STDocALCC (ID TEXT, BornInTTN TEXT, WbRegID TEXT, Number TEXT, ShippingDate TEXT, ShipperName TEXT)",
            "CREATE TABLE STDocALCCOR (ID TEXT, DocType TEXT, GUID TEXT, SupplyDate TEXT, SupplyTime TEXT)",
            "CREATE TABLE STDocBase (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STDocBaseSpec (DocID TEXT, Price REAL, Article TEXT, DocType TEXT, Quantity REAL)",
            "CREATE TABLE STDocIWFR (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STDocIWTO (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STDocOCPI (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STDocORCV (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STDocORDZ (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STDocORSH (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STDocPK (ID TEXT, CreatedAt TEXT, DocState INTEGER, Location INTEGER, LocationName TEXT, Length REAL, Width REAL, Height REAL, IdMeasDim INTEGER, Weight REAL, IdMeasWeight INTEGER, GrossWeight REAL, GrossForFilter REAL, LocationFirstDestTo INTEGER, LocationFirstDestToName TEXT, LoadDate TEXT)",
            "CREATE TABLE STDocSWPI (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STDocSupplyORCV (ID TEXT, DocType TEXT, GUID TEXT)",
            "CREATE TABLE STJobALCC (JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, BornInTTN TEXT, GLIDTTN INTEGER, IsInputQr INTEGER, FSRARID TEXT, CheckMarkTypeByUTM INTEGER, IsIncludeOnlyValidMark INTEGER, EndTime TEXT, ORID TEXT, WEID TEXT, SendTime TEXT)",
            "CREATE TABLE STJobDISC (EndTime TEXT, JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, SendTime TEXT)",
            "CREATE TABLE STJobGHLP (LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, IsLoadImage INTEGER, IsByPG INTEGER, JobID INTEGER, GUID TEXT, StartTime TEXT, EndTime TEXT)",
            "CREATE TABLE STJobINVT (EndTime TEXT, JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, SendTime TEXT, JobBase INTEGER, PlanogrammaID TEXT)",
            "CREATE TABLE STJobINVTF (EndTime TEXT, JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, SendTime TEXT, JobBase INTEGER)",
            "CREATE TABLE STJobIWFR (EndTime TEXT, GUID TEXT, JobID INTEGER, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, SendTime TEXT, DocID TEXT, DocState INTEGER)",
            "CREATE TABLE STJobIWTO (JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, EndTime TEXT, SendTime TEXT, DocID TEXT, DocState INTEGER, LocIDTo INTEGER, LocNameTo TEXT)",
            "CREATE TABLE STJobMARK (JobID INTEGER, EndTime TEXT, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, DocID TEXT, SupplID TEXT, DocState INTEGER, DocCreatedAt TEXT, DocType TEXT, LocToID INTEGER, LocToName TEXT, ClientID INTEGER, ClientName TEXT, IsCreateBeforeUI INTEGER)",
            "CREATE TABLE STJobOCPI (JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, EndTime TEXT, SendTime TEXT, DocID TEXT, DocType TEXT, DocState INTEGER, ClientName TEXT, SupplyDate TEXT, SupplyTime TEXT, NewSupplyDate TEXT, NewSupplyTime TEXT, IsCanceled INTEGER, IsAgree INTEGER)",
            "CREATE TABLE STJobOINV (EndTime TEXT, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, PlanogrammaID INTEGER, JobBase INTEGER, JobID INTEGER, StartTime TEXT, SendTime TEXT)",
            "CREATE TABLE STJobORCV (EndTime TEXT, DocSupplID TEXT, GUID TEXT, SupplierInvoice TEXT, DocCreateDate TEXT, JobID INTEGER, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, " +
                "SendTime TEXT, DocID TEXT, DocState INTEGER, ClientName TEXT, DocSum REAL, DocWEUIID TEXT, DocWEUIType TEXT, IsNotCheckORQty INTEGER, IsReceiveByWE INTEGER, " +
                "IsConfidentReceive INTEGER, IsChangeDoc INTEGER, SupplyDate TEXT, SupplyTime TEXT, CountOR INTEGER, CountWEUI INTEGER)",
            "CREATE TABLE STJobORDZ (JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, EndTime TEXT, SendTime TEXT, JobBase INTEGER, PlanogrammaID TEXT, Commentary TEXT)",
            "CREATE TABLE STJobORSH (EndTime TEXT, GUID TEXT, JobID INTEGER, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, SendTime TEXT, DocID TEXT, DocType TEXT, DocState INTEGER, ClientName TEXT, SupplyDate TEXT, SupplyTime TEXT, LocIDOR INTEGER, LocNameOR TEXT)",
            "CREATE TABLE STJobPCTR (EndTime TEXT, JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, SendTime TEXT, IsPGPlaceControl INTEGER, IsLoadImage INTEGER, IsByRemain INTEGER)",
            "CREATE TABLE STJobPORD (GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, IsOrderForwarding INTEGER, isRemain INTEGER, JobID INTEGER, EndTime TEXT, OrderTime TEXT, SendTime TEXT)",
            "CREATE TABLE STJobRALLEMEX (EndTime TEXT, JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, SendTime TEXT, IsPlaceControl INTEGER, IsLoadImage INTEGER)",
            "CREATE TABLE STJobSWPI (GUID TEXT, EndTime TEXT, DocID TEXT, JobID INTEGER, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, SendTime TEXT, DocType TEXT, DocState INTEGER, SelectDate TEXT, OpCode INTEGER, OpName TEXT, LocNameTo TEXT)",
            "CREATE TABLE STJobWIWO (JobID INTEGER, GUID TEXT, LocID INTEGER, LocName TEXT, DataBase TEXT, User TEXT, StartTime TEXT, EndTime TEXT, SendTime TEXT, " +
                "OperID INTEGER, OperName TEXT, UserOp INTEGER, UserOpName TEXT, PriceTypeID INTEGER, PriceTypeName TEXT, ClientID INTEGER, ClientName TEXT, " +
                "ZoneID INTEGER, ZoneName TEXT, LocToID INTEGER, LocToName TEXT, OrderNum TEXT, ProcessID TEXT)",
            "CREATE TABLE STLogALCC (ID INTEGER PRIMARY KEY AUTOINCREMENT, JobID INTEGER, GUID TEXT, BarCode TEXT, Article TEXT, SubArticle TEXT, QuantityBarCode REAL, QuantityScan REAL, DateScan TEXT, DocPK TEXT, IdPK INTEGER, MarkCode TEXT, AlcCode TEXT, QRCode TEXT, UTMResult TEXT, IsPack INTEGER, BoxNum TEXT)",
            "CREATE TABLE STLogDISC (ID INTEGER PRIMARY KEY AUTOINCREMENT, JobID INTEGER, BarCode TEXT, QuantityScan REAL, Article TEXT, QuantityPrinted INTEGER, SubArticle TEXT, DateScan TEXT, QuantityBarCode REAL, DiscArticle TEXT, Reason TEXT)",
            "CREATE TABLE STLogINVT (ID INTEGER PRIMARY KEY AUTOINCREMENT, JobID INTEGER, BarCode TEXT, QuantityScan REAL, Article TEXT, SubArticle TEXT, DocPK TEXT, DateScan TEXT, Comment TEXT, QuantityBarCode REAL, MarkCode TEXT, IdPK INTEGER)",
            "CREATE TABLE STLogIWFR (ID INTEGER PRIMARY KEY AUTOINCREMENT, GUID TEXT, BarCode TEXT, DocPK TEXT, QuantityScan REAL, Article TEXT, DateScan TEXT, QuantityBarCode REAL, MarkCode TEXT, SubArticle TEXT, IdPK INTEGER)",
            "CREATE TABLE STLogIWTO (ID INTEGER PRIMARY KEY AUTOINCREMENT, JobID INTEGER, GUID TEXT, BarCode TEXT, Article TEXT, SubArticle TEXT, QuantityBarCode REAL, QuantityScan REAL, DateScan TEXT, DocPK TEXT, IdPK INTEGER, MarkCode TEXT)",
            "CREATE TABLE STLogMARK (ID INTEGER PRIMARY KEY AUTOINCREMENT, JobID INTEGER, BarCode TEXT, QuantityScan REAL, Article TEXT, Mark TEXT, SubArticle TEXT, DateScan TEXT, Comment TEXT, QuantityBarCode REAL)",
            "CREATE TABLE STLogOINV (ID INTEGER PRIMARY KEY AUTOINCREMENT, BarCode TEXT, QuantityScan REAL, DocPK TEXT, MarkCode TEXT, Article TEXT, DateScan TEXT, QuantityBarCode REAL, SubArticle TEXT, RemainStart REAL, IdPK INTEGER)",
            "CREATE TABLE STLogORCV (ID INTEGER PRIMARY KEY AUTOINCREMENT, GUID TEXT, BarCode TEXT, DocPK TEXT, QuantityScan REAL, TimeFitness TEXT, DateScan TEXT, Article TEXT, QuantityBarCode REAL, MarkCode TEXT, SubArticle TEXT)",
            "CREATE TABLE STLogORDZ (ID INTEGER PRIMARY KEY AUTOINCREMENT, JobID INTEGER, GUID TEXT, BarCode TEXT, Article TEXT, SubArticle TEXT, QuantityBarCode REAL, QuantityScan REAL, DateScan TEXT, DocPK TEXT, IdPK INTEGER, MarkCode TEXT)",
            "CREATE TABLE STLogORSH (ID INTEGER PRIMARY KEY AUTOINCREMENT, GUID TEXT, BarCode TEXT, Article TEXT, SubArticle TEXT, QuantityBarCode REAL, QuantityScan REAL, DateScan TEXT, DocPK TEXT, IdPK INTEGER, MarkCode TEXT, TimeFitness TEXT)",
            "CREATE TABLE STLogPCTR (ID INTEGER PRIMARY KEY AUTOINCREMENT, JobID INTEGER, BarCode TEXT, IsPrinted INTEGER, DateScan TEXT, CategoryID INTEGER)",
            "CREATE TABLE STLogRALLEMEX (ID INTEGER PRIMARY KEY AUTOINCREMENT, Article TEXT, BarCode TEXT, IsPrinted INTEGER, IsOrder INTEGER DEFAULT 0, Quantity REAL, DateScan TEXT, CategoryID INTEGER)",
            "CREATE TABLE STLogSWPI (ID INTEGER PRIMARY KEY AUTOINCREMENT, GUID TEXT, BarCode TEXT, Article TEXT, SubArticle TEXT, QuantityBarCode REAL, QuantityScan REAL, DateScan TEXT, DocPK TEXT, IdPK INTEGER, Mark TEXT)",
            "CREATE TABLE STLogWIWO (ID INTEGER PRIMARY KEY AUTOINCREMENT, JobID INTEGER, GUID TEXT, BarCode TEXT, Article TEXT, SubArticle TEXT, QuantityBarCode REAL, QuantityScan REAL, DateScan TEXT, DocPK TEXT, IdPK INTEGER, MarkCode TEXT, AlcoMark TEXT, Comment TEXT, DateFitness TEXT)",
            "CREATE TABLE STSpecALCC (ID TEXT, AlcCode TEXT, AlcName TEXT, Quantity REAL)",
            "CREATE TABLE STSpecALCCOR (ID TEXT, Article TEXT, Quantity REAL, QuantityDeviation REAL, QuantityReceived REAL)",
            "CREATE TABLE STSpecAlcoOCPI (ID TEXT, DocType TEXT, SpecItem INTEGER, DisplayItem INTEGER, Article TEXT, Quantity REAL, Barcode TEXT, Mark TEXT)",
            "CREATE TABLE STSpecF2ALCC (ID TEXT, AlcCode TEXT, MarkCode TEXT, BoxNum TEXT)",
            "CREATE TABLE STSpecIWFR (Quantity REAL, Article TEXT, ID TEXT, DocType TEXT, SpecItem INTEGER, DisplayItem INTEGER)",
            "CREATE TABLE STSpecIWTO (ID TEXT, DocType TEXT, SpecItem INTEGER, DisplayItem INTEGER, Article TEXT, Quantity REAL, QuantityShipped REAL)",
            "CREATE TABLE STSpecMARK (ID TEXT, Quantity REAL, DocType TEXT, SpecItem INTEGER, Article TEXT)",
            "CREATE TABLE STSpecMarkOCPI (ID TEXT, DocType TEXT, SpecItem INTEGER, DisplayItem INTEGER, Article TEXT, Quantity REAL, Barcode TEXT, Mark TEXT)",
            "CREATE TABLE STSpecMarkSWPI (DisplayItem INTEGER, ID TEXT, Mark TEXT)",
            "CREATE TABLE STSpecOCPI (ID TEXT, DocType TEXT, SpecItem INTEGER, DisplayItem INTEGER, Article TEXT, Quantity REAL, Price REAL, RealQuantity REAL, IsAvaliable INTEGER)",
            "CREATE TABLE STSpecORCV (Quantity REAL, QuantityDeviation REAL, QuantityReceived REAL, MaxPrice REAL, WithDue INTEGER, Article TEXT, ID TEXT, DocID TEXT, DocType TEXT, SpecItem INTEGER, DisplayItem INTEGER)",
            "CREATE TABLE STSpecORSH (Quantity REAL, QuantityShipped REAL, Article TEXT, ID TEXT, DocType TEXT, SpecItem INTEGER, DisplayItem INTEGER)",
            "CREATE TABLE STSpecPK (ID TEXT, SpecItem INTEGER, DisplayItem INTEGER, Article TEXT, Quantity REAL, Barcode TEXT, Country TEXT, Gtd TEXT, Excise TEXT, CertNum TEXT, ComplexArt TEXT, ComplexQuantity REAL, ItemGrossWeight TEXT, TotalGrossWeight TEXT, PackName TEXT)",
            "CREATE TABLE STSpecPORD (ID TEXT, DocType TEXT, SpecItem INTEGER, DisplayItem INTEGER, Article TEXT, Quantity REAL)",
            "CREATE TABLE STSpecRowNums (RowNum INTEGER, SubArticle TEXT, Article TEXT)",
            "CREATE TABLE STSpecSWPI (Quantity REAL, RequestedQuantity REAL, Article TEXT, ID TEXT, DisplayItem INTEGER, DocType TEXT, SpecItem INTEGER)",
            "CREATE TABLE STSpecTobaccoIWFR (ID TEXT, MarkCode TEXT)",
            "CREATE TABLE STSpecTobaccoMARK (ID TEXT, MarkCode TEXT, DocType TEXT, SpecItem INTEGER)",
            "CREATE TABLE STSpecTobaccoPK (ID TEXT, SpecItem INTEGER, MarkCode TEXT, Barcode TEXT, Quantity REAL)",
            // спецификация документов сессии с отсканированным количеством товара
            "CREATE VIEW STVSpecIWFR AS SELECT D.GUID AS GUID, S.DisplayItem, S.Article, C.ShortName, S.Quantity, " +
                "IFNULL((SELECT SUM(IFNULL(L.QuantityBarCode,1.0)*L.QuantityScan*1.0) FROM STLogIWFR L WHERE L.GUID = D.GUID AND L.Article = S.Article),0) AS QuantityScan, " +
                "C.IsMarked, C.IsAlcohol, C.IsOSU, C.IsNonMarkRemain " +
                "FROM STDocIWFR D JOIN STSpecIWFR S ON S.ID = D.ID LEFT JOIN STCard C ON C.Article = S.Article AND C.SubArticle = ''",
            "CREATE VIEW STVSpecORSH AS SELECT D.GUID AS GUID, S.DisplayItem, S.Article, C.ShortName, S.Quantity, " +
                "IFNULL((SELECT SUM(IFNULL(L.QuantityBarCode,1.0)*L.QuantityScan*1.0) FROM STLogORSH L WHERE L.GUID = D.GUID AND L.Article = S.Article),0) AS QuantityScan, " +
                "S.QuantityShipped, C.IsMarked, C.DataType AS CardType, C.IsOSU, C.IsAlcohol " +
                "FROM STDocORSH D JOIN STSpecORSH S ON S.ID = D.ID LEFT JOIN STCard C ON C.Article = S.Article AND C.SubArticle = ''"
        };

        /// <summary>
        /// Full path of the database file. It is set once in the constructor, before any connection
        /// is opened, and never changes afterwards. It always ends in DraneRex/DraneRex.db3 under
        /// the local application data folder. It is assigned only after the folder has been
        /// created, so the path it holds points into a folder that exists.
        /// </summary>
        public string DBPath { get; }

        public DBase()
        {
            // Path.Combine inserts the platform's separator, so the path is built the same way
            // wherever the app runs. The database gets its own DraneRex subfolder instead of
            // sitting directly in the local application data folder.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DraneRex");
            // SQLite can create a missing database file but not a missing folder, so the folder is
            // made first. Directory.CreateDirectory returns without error when the folder already
            // exists and also creates any missing parents, so it can run unconditionally on every
            // start.
            Directory.CreateDirectory(folder);
            // For example, a local data folder of /files gives /files/DraneRex/DraneRex.db3. The
            // file name is fixed, so each folder holds at most one database of this kind.
            DBPath = Path.Combine(folder, "DraneRex.db3");

            // The using block disposes the connection on every way out: after the build, on the
            // early return for a stamped file, and when a statement throws. The connection lives
            // only for this check and build; DBPath is what the instance keeps.
            using (SQLiteConn conn = new SQLiteConn(DBPath))
            {
                // ExecuteScalar<int> reads the single number SQLite keeps in the database header.
                // A fresh install reads 0, and 0 >= 1 is false, so the schema is built and stamped
                // 1. The next start reads 1, and 1 >= 1 is true, so the constructor returns at
                // once. A file stamped with a larger number, such as 2, also returns here, so this
                // code never rebuilds or lowers the version of a file newer than itself.
                if (conn.ExecuteScalar<int>("PRAGMA user_version") >= SCHEMA_VERSION)
                    return;
                // Running every statement inside one callback ties the tables, the views and the
                // stamp together. The stamp is the last step, so it is reached only after every
                // CREATE statement has run without throwing. If any statement throws, the stamp
                // line is skipped, and the file is not marked as built while part of the schema is
                // missing.
                conn.RunInTransaction(() =>
                {
                    // Statements run in list order, and the two views come last, after the tables
                    // they read. Each view sums IFNULL(QuantityBarCode, 1) * QuantityScan over the
                    // log rows with the document's GUID and the line's article. For example, two
                    // scans of a 6-unit barcode with QuantityScan 1 plus one scan with a null
                    // QuantityBarCode and QuantityScan 3 give 6 + 6 + 3 = 15. No log rows give 0
                    // through the outer IFNULL. STCard keys cards by Article and SubArticle, with
                    // SubArticle defaulting to '', so the LEFT JOIN on SubArticle = '' picks the
                    // base card. A line with no card is still kept, with null card columns.
                    foreach (string table in Schema)
                        conn.Execute(table);
                    conn.Execute("PRAGMA user_version = " + SCHEMA_VERSION);
                });
            }
        }
    }
}
