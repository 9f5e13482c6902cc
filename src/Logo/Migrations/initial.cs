/*
 * Builds the database's starting schema as an Entity Framework 6 code-based migration. Up creates
 * 22 tables, each keyed by an auto-numbered integer with no foreign keys between them, and then
 * adds six scalar SQL functions that trim or format dates and times. Up then uses raw SQL to
 * create a UserLog audit table and a set of change triggers, and finally the stored procedure
 * those triggers call. Each trigger passes an insert, update or delete on its table to that
 * procedure, which folds the change into one UserLog row per id. Down drops the 22 tables in
 * reverse order of creation.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class initial : DbMigration
    {
        /// <summary>
        /// Steps are sent to the database in the order written: the CreateTable calls, the six
        /// functions, UserLog, the triggers and, last, SP_UserLogTableIUD. Everything after the
        /// CreateTable calls is raw SQL or a procedure body. EF therefore tracks none of those
        /// objects in the model it compares against, and changes to them need hand-written Sql
        /// calls in later migrations.
        /// </summary>
        public override void Up()
        {
            // Each CreateTable call maps an anonymous type to columns. c.Int(nullable: false,
            // identity: true) makes the auto-numbered key that PrimaryKey then marks. A column
            // given no nullable argument is created nullable, and c.String(maxLength: n) becomes
            // nvarchar(n). Category rows keep Type and State as unconstrained integers, plus the
            // four page and meta text fields that several later tables repeat.
            CreateTable(
                "dbo.CategoryModels",
                c => new
                    {
                        CategoryID = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 255),
                        Type = c.Int(),
                        State = c.Int(),
                        CreatedDate = c.DateTime(),
                        PageTitle = c.String(maxLength: 500),
                        MetaTitle = c.String(maxLength: 500),
                        MetaKeyword = c.String(maxLength: 1000),
                        MetaDescription = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.CategoryID);
            
            // A city points at a state through the nullable StateID integer. With no foreign key
            // declared, the database accepts any value there, including ids absent from
            // StateModels. PinCode is text of up to 20 characters, so a value such as '012345'
            // keeps its leading zero.
            CreateTable(
                "dbo.CityModels",
                c => new
                    {
                        CityID = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 100),
                        StateID = c.Int(),
                        State = c.Int(),
                        CreatedDate = c.DateTime(),
                        PinCode = c.String(maxLength: 20),
                        PageTitle = c.String(maxLength: 500),
                        MetaTitle = c.String(maxLength: 500),
                        MetaKeyword = c.String(maxLength: 1000),
                        MetaDescription = c.String(maxLength: 1000),
                        Createdby = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.CityID);
            
            // Only LoginName, LoginPassword, Email1 and MobileNo1 are created NOT NULL, so an
            // insert lacking any of them fails. Every other company field may be NULL, including
            // the SMTP and SMS connection settings. Both ports are held as text of up to 10
            // characters.
            CreateTable(
                "dbo.CompanyModels",
                c => new
                    {
                        CompanyId = c.Int(nullable: false, identity: true),
                        LoginName = c.String(nullable: false, maxLength: 500),
                        LoginPassword = c.String(nullable: false, maxLength: 100),
                        CompanyName = c.String(maxLength: 800),
                        LogoImage = c.String(maxLength: 255),
                        Country = c.String(maxLength: 255),
                        State = c.String(maxLength: 255),
                        City = c.String(maxLength: 255),
                        Pincode = c.String(maxLength: 250),
                        Addess = c.String(maxLength: 1000),
                        Email1 = c.String(nullable: false, maxLength: 250),
                        Email2 = c.String(maxLength: 250),
                        MobileNo1 = c.String(nullable: false, maxLength: 150),
                        MobileNo2 = c.String(maxLength: 150),
                        SMTPServer = c.String(maxLength: 255),
                        SMTPPort = c.String(maxLength: 10),
                        SMTPUser = c.String(maxLength: 255),
                        SMTPPassword = c.String(maxLength: 100),
                        SMSServer = c.String(maxLength: 255),
                        SMSPort = c.String(maxLength: 10),
                        SMSUser = c.String(maxLength: 255),
                        SMSPassword = c.String(maxLength: 255),
                        NoOfSMSSend = c.Int(),
                        EmailTagLine = c.String(maxLength: 255),
                        EmailFooterClaimer = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.CompanyId);
            
            // Status is a nullable bit, so an entry can be true, false or NULL. A query testing
            // Status = 0 does not match the NULL rows.
            CreateTable(
                "dbo.ContactModels",
                c => new
                    {
                        ContactID = c.Int(nullable: false, identity: true),
                        PersonName = c.String(maxLength: 255),
                        ContactNo = c.String(maxLength: 255),
                        EMailID = c.String(maxLength: 255),
                        Comments = c.String(maxLength: 1000),
                        ContactDate = c.DateTime(),
                        Status = c.Boolean(),
                        Remarks = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.ContactID);
            
            // RowVer is a plain NOT NULL bit, not a SQL Server rowversion, so the database neither
            // fills nor changes it, and every insert must supply a value because no default is
            // declared. DisplayOrder is a nullable integer.
            CreateTable(
                "dbo.CountryModels",
                c => new
                    {
                        CountryID = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 255),
                        CountryCode = c.String(maxLength: 10),
                        CountryMobile = c.String(maxLength: 10),
                        RoundOff = c.Boolean(),
                        IsActive = c.Boolean(),
                        ShortName = c.String(maxLength: 255),
                        CreatedBy = c.String(maxLength: 255),
                        RowVer = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        DisplayOrder = c.Int(),
                        PageTitle = c.String(maxLength: 500),
                        MetaTitle = c.String(maxLength: 500),
                        MetaKeyword = c.String(maxLength: 1000),
                        MetaDescription = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.CountryID);
            
            // Every customer column except the key is nullable, so the database requires no
            // customer data at all. State is stored as an integer, while City is free text of up
            // to 255 characters. LoginType is an integer with no constraint on its range.
            CreateTable(
                "dbo.CustomerModels",
                c => new
                    {
                        CustomerId = c.Int(nullable: false, identity: true),
                        YourName = c.String(maxLength: 255),
                        CompanyName = c.String(maxLength: 255),
                        EmailId = c.String(maxLength: 255),
                        Password = c.String(maxLength: 255),
                        CreatedDate = c.DateTime(),
                        MobileNo = c.String(maxLength: 255),
                        Mobile = c.String(maxLength: 255),
                        Wallphone = c.String(maxLength: 255),
                        GSTNumber = c.String(maxLength: 255),
                        State = c.Int(),
                        StateCode = c.String(maxLength: 255),
                        City = c.String(maxLength: 255),
                        Addess = c.String(maxLength: 800),
                        Pincode = c.String(maxLength: 20),
                        PanNumber = c.String(maxLength: 100),
                        BankName = c.String(maxLength: 255),
                        BranchName = c.String(maxLength: 255),
                        BankAccount = c.String(maxLength: 100),
                        IfscCode = c.String(maxLength: 255),
                        MicrCode = c.String(maxLength: 255),
                        ContactPerson = c.String(maxLength: 255),
                        ContactNo = c.String(maxLength: 255),
                        LoginType = c.Int(),
                    })
                .PrimaryKey(t => t.CustomerId);
            
            // Every setting, the port included, is nullable nvarchar(256). Nothing limits the
            // table to one row, so code that reads it has to decide which row applies.
            CreateTable(
                "dbo.EmailSetupModels",
                c => new
                    {
                        EmailSetupID = c.Int(nullable: false, identity: true),
                        SMTPServer = c.String(maxLength: 256),
                        SMTPUserName = c.String(maxLength: 256),
                        SMTPPassword = c.String(maxLength: 256),
                        SMTPPort = c.String(maxLength: 256),
                        SenderEmailID = c.String(maxLength: 256),
                        SenderName = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.EmailSetupID);
            
            // MsgBody has no maxLength and so becomes nvarchar(max), letting a template body run
            // far past the 255-character limit on the other text columns.
            CreateTable(
                "dbo.EmailTempleteModels",
                c => new
                    {
                        EmailTempleteId = c.Int(nullable: false, identity: true),
                        TempKeyWord = c.String(maxLength: 255),
                        Title = c.String(maxLength: 255),
                        Subject = c.String(maxLength: 255),
                        MsgBody = c.String(),
                        EmailIds = c.String(maxLength: 255),
                        State = c.Int(),
                        Type = c.Int(),
                    })
                .PrimaryKey(t => t.EmailTempleteId);
            
            // EmailId, Name, MsgBody and SendDateTime are NOT NULL, so a row cannot be saved
            // without a recipient, a body and a time. SendStatus passes nullable: true, which has
            // the same effect as leaving the argument out. CustomerID is a nullable integer with
            // no foreign key.
            CreateTable(
                "dbo.EmailTransModels",
                c => new
                    {
                        EmailTransId = c.Int(nullable: false, identity: true),
                        EmailId = c.String(nullable: false, maxLength: 100),
                        Name = c.String(nullable: false, maxLength: 100),
                        Subject = c.String(maxLength: 200),
                        MsgBody = c.String(nullable: false),
                        SendDateTime = c.DateTime(nullable: false),
                        SendStatus = c.Boolean(nullable: true),
                        AttachFile = c.String(maxLength: 100),
                        EmailRef = c.String(maxLength: 100),
                        CustomerID=c.Int()               
                     })
                .PrimaryKey(t => t.EmailTransId);
            
            // IGST, SGST and CGST are integer columns, so only whole numbers such as 18 can be
            // stored, and a fractional rate would need a column type change. GSTSlabName is the
            // one required field, at most 100 characters.
            CreateTable(
                "dbo.GSTSlabModels",
                c => new
                    {
                        GSTSlabID = c.Int(nullable: false, identity: true),
                        IGST = c.Int(),
                        SGST = c.Int(),
                        CGST = c.Int(),
                        GSTSlabName=c.String(nullable: false, maxLength: 100),
                        State = c.Int(),
                        Date = c.DateTime(),
                        Remarks = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.GSTSlabID);
            
            // CategoryID, UnitIDs, WeightIDs and GSTSlabIDs are text columns of up to 255
            // characters, not integers. They cannot carry foreign keys, and joining them to the
            // integer keys of other tables needs a conversion. IsActive, IsDisplay and
            // ProductStatus are NOT NULL bits without defaults, so every insert must set them.
            // Description has no maxLength and becomes nvarchar(max).
            CreateTable(
                "dbo.ProductModels",
                c => new
                    {
                        productId = c.Int(nullable: false, identity: true),
                        Productname = c.String(maxLength: 255),
                        Description = c.String(),
                        ModelNo = c.String(maxLength: 255),
                        ReorderLevel = c.Int(),
                        ItemCode = c.String(maxLength: 100),
                        CategoryID = c.String(maxLength: 255),
                        CategoryType = c.String(maxLength: 255),
                        UnitIDs = c.String(maxLength: 255),
                        QtyNoofUnit = c.String(maxLength: 255),
                        weight = c.String(maxLength: 255),
                        WeightIDs = c.String(maxLength: 255),
                        Hsn_Sac = c.String(maxLength: 255),
                        Edscription = c.Int(),
                        GSTSlabIDs = c.String(maxLength: 255),
                        Image = c.String(maxLength: 255),
                        MasterImgFile = c.String(maxLength: 255),
                        BannerImgFile = c.String(maxLength: 255),
                        ShortDesc = c.String(maxLength: 255),
                        LongDesc = c.String(maxLength: 500),
                        Color = c.String(maxLength: 255),
                        designPattern = c.String(maxLength: 255),
                        ImageUrl = c.String(maxLength: 255),
                        OldProductID = c.Int(),
                        Specification = c.String(maxLength: 255),
                        DisplayOrder = c.Int(),
                        IsActive = c.Boolean(nullable: false),
                        IsDisplay = c.Boolean(nullable: false),
                        ProductStatus = c.Boolean(nullable: false),
                        FeatureDetail = c.String(maxLength: 255),
                        CreatedDate = c.DateTime(),
                        IsHomePage = c.Boolean(),
                        PageTitle = c.String(maxLength: 255),
                        MetaTitle = c.String(maxLength: 255),
                        MetaKeyword = c.String(maxLength: 1000),
                        MetaDescription = c.String(maxLength: 1000),
                        VideoLink = c.String(maxLength: 255),
                        Size = c.String(maxLength: 255),
                        BrouchureName = c.String(maxLength: 255),
                        FileName = c.String(maxLength: 255),
                        AltTag1 = c.String(maxLength: 255),
                        AltTag2 = c.String(maxLength: 255),
                        AltTag3 = c.String(maxLength: 255),
                        AltTag4 = c.String(maxLength: 255),
                        CreatedBy = c.String(maxLength: 255),
                        ImageURL1 = c.String(maxLength: 255),
                        ImageURL2 = c.String(maxLength: 255),
                        ImageURL3 = c.String(maxLength: 255),
                        ImageURL4 = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.productId);
            
            // Name and BusinessType are NOT NULL, and BusinessType is limited to 20 characters, so
            // a longer value fails on insert. Describtion has no maxLength and becomes
            // nvarchar(max).
            CreateTable(
                "dbo.ProfessionModels",
                c => new
                    {
                        ProfessionId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 255),
                        BusinessType = c.String(nullable: false, maxLength: 20),
                        Describtion = c.String(),
                        State = c.Int(),
                        Type = c.Int(),
                        EmailTo = c.String(maxLength: 255),
                        CreatedDate = c.DateTime(),
                        PageTitle = c.String(maxLength: 255),
                        MetaTitle = c.String(maxLength: 255),
                        MetaKeyword = c.String(maxLength: 1000),
                        MetaDescription = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.ProfessionId);
            
            // City here is an integer, unlike the text City columns in CompanyModels and
            // CustomerModels. Aboutus allows up to 5000 characters. Every column except ID is
            // nullable, so a newly inserted row may hold nothing but its key.
            CreateTable(
                "dbo.SettingModels",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        MaintenanceMode = c.Boolean(),
                        Aboutus = c.String(maxLength: 5000),
                        MetaTag = c.String(maxLength: 800),
                        Address = c.String(maxLength: 800),
                        City = c.Int(),
                        Email1 = c.String(maxLength: 255),
                        Email2 = c.String(maxLength: 255),
                        MobileNo1 = c.String(maxLength: 255),
                        MobileNo2 = c.String(maxLength: 255),
                        FacebookLink = c.String(maxLength: 255),
                        LinkedInLink = c.String(maxLength: 255),
                        YoutubeLink = c.String(maxLength: 255),
                        GoogleLink = c.String(maxLength: 255),
                        PhonePeMobile = c.String(maxLength: 50),
                        WhatsUpMobile = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.ID);
            
            // DisplayOrder is nullable. In an ascending SQL Server ORDER BY, rows with NULL sort
            // before all numbered ones. Description allows 5000 characters and ButtonLink 500.
            CreateTable(
                "dbo.SliderModels",
                c => new
                    {
                        SliderId = c.Int(nullable: false, identity: true),
                        DisplayOrder = c.Int(),
                        SliderImage = c.String(maxLength: 255),
                        State = c.Int(),
                        Type = c.Int(),
                        Title = c.String(maxLength: 255),
                        Description = c.String(maxLength: 5000),
                        CreatedDate = c.DateTime(),
                        ButtonText = c.String(maxLength: 255),
                        ButtonLink = c.String(maxLength: 500),
                    })
                .PrimaryKey(t => t.SliderId);
            
            // As in EmailSetupModels, every field is nullable nvarchar(256), including the port
            // and the sender number. Numeric values are therefore kept as text and have to be
            // parsed by whatever reads them.
            CreateTable(
                "dbo.SMSSetupModels",
                c => new
                    {
                        SMSSetupID = c.Int(nullable: false, identity: true),
                        SMSSenderServer = c.String(maxLength: 256),
                        SMSSenderUserName = c.String(maxLength: 256),
                        SMSSenderPassword = c.String(maxLength: 256),
                        SMSSenderPort = c.String(maxLength: 256),
                        SenderMobileNo = c.String(maxLength: 256),
                        CompanyCode = c.String(maxLength: 256),
                        TransType = c.String(maxLength: 256),
                        Appsource = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.SMSSetupID);
            
            // SMSBody is capped at 1000 characters, the same width as the required MsgBody column
            // of SMSTransModels.
            CreateTable(
                "dbo.SMSTempleteModels",
                c => new
                    {
                        SMSTempleteId = c.Int(nullable: false, identity: true),
                        TempKeyWord = c.String(maxLength: 255),
                        Subject = c.String(maxLength: 255),
                        SMSBody = c.String(maxLength: 1000),
                        MobileNo = c.String(maxLength: 255),
                        State = c.Int(),
                        Type = c.Int(),
                    })
                .PrimaryKey(t => t.SMSTempleteId);
            
            // MobileNo is NOT NULL and at most 15 characters, so a longer number string fails on
            // insert. Name, MsgBody and SendDateTime are also required, while CustomerId is a
            // nullable integer with no foreign key.
            CreateTable(
                "dbo.SMSTransModels",
                c => new
                    {
                        SMSTransId = c.Int(nullable: false, identity: true),
                        MobileNo = c.String(nullable: false, maxLength: 15),
                        Name = c.String(nullable: false, maxLength: 100),
                        Subject = c.String(maxLength: 200),
                        MsgBody = c.String(nullable: false, maxLength: 1000),
                        SendDateTime = c.DateTime(nullable: false),
                        SendStatus = c.Boolean(),
                        Remarks = c.String(maxLength: 255),
                        CustomerId = c.Int(),
                    })
                .PrimaryKey(t => t.SMSTransId);
            
            // Showindropdown and RowVer are the only non-key columns created NOT NULL, and neither
            // has a default, so every insert must supply both. CountryID is a nullable integer
            // with no foreign key to CountryModels.
            CreateTable(
                "dbo.StateModels",
                c => new
                    {
                        StateID = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 255),
                        StateCode = c.String(maxLength: 255),
                        CountryID = c.Int(),
                        IsActive = c.Boolean(),
                        Showindropdown = c.Int(nullable: false),
                        RowVer = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        Createdby = c.String(maxLength: 255),
                        PageTitle = c.String(maxLength: 500),
                        MetaTitle = c.String(maxLength: 500),
                        MetaKeyword = c.String(maxLength: 1000),
                        MetaDescription = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.StateID);
            
            // Name is required and limited to 255 characters. Unit and StateId are nullable
            // integers, and RowVer is again a NOT NULL bit with no default.
            CreateTable(
                "dbo.UnitModels",
                c => new
                    {
                        UnitId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 255),
                        Unit = c.Int(),
                        RowVer = c.Boolean(nullable: false),
                        StateId = c.Int(),
                        CreatedDate = c.DateTime(),
                        Pagetitle = c.String(maxLength: 500),
                        MetaTitle = c.String(maxLength: 500),
                        MetaDescription = c.String(maxLength: 1000),
                        MetaKeyword = c.String(maxLength: 1000),
                    })
                .PrimaryKey(t => t.UnitId);
            
            // LoginName, Password, FullName, Email and Mobile are all NOT NULL. Password allows up
            // to 5000 characters, while Mobile is capped at 15. RoleStr holds up to 1000
            // characters of text alongside the integer RoleId1, and CustomerID is not tied to
            // CustomerModels by any constraint.
            CreateTable(
                "dbo.UserModels",
                c => new
                    {
                        UserId = c.Int(nullable: false, identity: true),
                        LoginName = c.String(nullable: false, maxLength: 100),
                        Password = c.String(nullable: false, maxLength: 5000),
                        FullName = c.String(nullable: false, maxLength: 100),
                        Email = c.String(nullable: false, maxLength: 100),
                        State = c.Int(),
                        Mobile = c.String(nullable: false, maxLength: 15),
                        Created = c.DateTime(),
                        CustomerID = c.Int(),
                        RoleStr = c.String(maxLength: 1000),
                        RoleId1 = c.Int(),
                    })
                .PrimaryKey(t => t.UserId);
            
            // Every column besides the key is nullable, so an entry with no fields filled in can
            // still be stored.
            CreateTable(
                "dbo.VisiterModels",
                c => new
                    {
                        VisiterId = c.Int(nullable: false, identity: true),
                        FirstName = c.String(maxLength: 255),
                        LastName = c.String(maxLength: 255),
                        MobileNo = c.String(maxLength: 255),
                        Email = c.String(maxLength: 255),
                        Comments = c.String(maxLength: 1000),
                        CreatedDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.VisiterId);
            
            // MessageText has no maxLength and becomes a NOT NULL nvarchar(max). MobileNo is
            // required and capped at 15 characters, as in SMSTransModels.
            CreateTable(
                "dbo.WhatsupTransModels",
                c => new
                    {
                        WhatsupTransId = c.Int(nullable: false, identity: true),
                        MobileNo = c.String(nullable: false, maxLength: 15),
                        Subject = c.String(maxLength: 200),
                        MessageText = c.String(nullable: false),
                        SendDateTime = c.DateTime(nullable: false),
                        SendStatus = c.Boolean(),
                        AttachFile = c.String(maxLength: 100),
                        Remarks = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.WhatsupTransId);
            
            // DateWithoutTime casts its DATETIMEOFFSET(7) argument to DATE, which keeps the
            // written calendar date and drops both the time and the offset, then casts back to
            // DATETIME at midnight. For example, '2020-09-22 23:10:00 +05:30' becomes 2020-09-22
            // 00:00:00.000. A DATETIME argument is first widened to DATETIMEOFFSET with offset
            // +00:00, so its own date is kept.
            Sql("CREATE FUNCTION [dbo].[DateWithoutTime](@DateTime DATETIMEOFFSET(7)) RETURNS DATETIME AS BEGIN RETURN CONVERT(DATETIME, CONVERT(DATE, @DateTime)) END");

            // StripTime zeroes the time of a DATETIME by subtracting its milliseconds, seconds,
            // minutes and hours in turn. Each DatePart reads the value already reduced by the step
            // before. Tracing 2020-09-22 14:35:10.123: minus 123 ms gives 14:35:10.000, minus 10 s
            // gives 14:35:00, minus 35 min gives 14:00, and minus 14 h gives 2020-09-22
            // 00:00:00.000.
            Sql("CREATE FUNCTION [dbo].[StripTime] (@EventDate datetime) RETURNS DateTime AS BEGIN SET @EventDate = DateAdd(ms, -DatePart(ms, @EventDate), @EventDate) SET @EventDate = DateAdd(ss, -DatePart(ss, @EventDate), @EventDate) SET @EventDate = DateAdd(mi, -DatePart(mi, @EventDate), @EventDate) SET @EventDate = DateAdd(hh, -DatePart(hh, @EventDate), @EventDate) RETURN @EventDate END");

            // StripTimeSpan runs the same subtraction chain on a TIME(7), starting from
            // nanoseconds, which DatePart reports in multiples of 100. A TIME value holds nothing
            // beyond hours, so every part is removed. For example, 14:35:10.1234567 loses
            // 123456700 ns, then 10 s, 35 min and 14 h, and returns 00:00:00.0000000.
            Sql("CREATE FUNCTION [dbo].[StripTimeSpan] (@EventDate TIME(7)) RETURNS TIME(7) AS BEGIN SET @EventDate = DateAdd(ns, -DatePart(ns, @EventDate), @EventDate) SET @EventDate = DateAdd(ss, -DatePart(ss, @EventDate), @EventDate) SET @EventDate = DateAdd(mi, -DatePart(mi, @EventDate), @EventDate) SET @EventDate = DateAdd(hh, -DatePart(hh, @EventDate), @EventDate) RETURN @EventDate END");

            // TimeWithoutSecond stops after the nanosecond and second steps, so hours and minutes
            // survive: 14:35:10.1234567 becomes 14:35:00.0000000. It works on a local variable and
            // leaves the @Date parameter as passed.
            Sql("CREATE FUNCTION [dbo].[TimeWithoutSecond](@Date TIME(7)) RETURNS TIME(7) AS BEGIN DECLARE @EventDate TIME(7) SET @EventDate = DateAdd(ns, -DatePart(ns, @Date), @Date) SET @EventDate = DateAdd(ss, -DatePart(ss, @EventDate), @EventDate) RETURN @EventDate END");

            // Style 103 renders a DATETIME as dd/mm/yyyy, exactly ten characters, so the
            // NVARCHAR(10) result holds it whole: 2020-09-22 14:35 becomes '22/09/2020'. A NULL
            // argument gives NULL.
            Sql("CREATE FUNCTION [dbo].[DateFormat] (@p1 DateTime) RETURNS nvarchar(10) AS BEGIN RETURN CONVERT(NVARCHAR(10),@p1,103) END");

            // Style 108 renders a TIME as hh:mi:ss in 24-hour form, which is eight characters and
            // matches the NVARCHAR(8) result. For example, 14:35:10.1234567 becomes '14:35:10',
            // with the fraction dropped.
            Sql("CREATE FUNCTION [dbo].[TimeFormat] (@Time AS TIME) returns NVARCHAR(8) BEGIN DECLARE @ftime AS NVARCHAR(8) select @ftime = CONVERT(NVARCHAR(8),@Time,108) return @ftime END");

            // UserLog is created before the triggers so that the table the procedure writes to
            // already exists when any of them first fires.
            sqlCreateTableUserLog();
            // The triggers call SP_UserLogTableIUD by name, and that procedure is only created by
            // the next statement, so it must be in place before any row changes on the watched
            // tables. UserLog is keyed by id alone. Changes to different tables that share a key
            // value, such as BillId 5 and ItemId 5, therefore build up in the same UserLog row.
            sqlUserLogTrigger();

            // Creates the update-or-insert procedure, keyed on @id, that every trigger calls. The
            // UPDATE appends '|||' and the new value to name, username and giventimestamp; CONCAT
            // reads NULL as empty, so a NULL name becomes '|||Ann'. An action containing 'Deleted'
            // instead drops the oldest entry: in 'Added|||Modified' the first '|||' is at position
            // 6, so RIGHT keeps 16-6-2 = 8 characters, giving 'Modified'. With no separator, the
            // action becomes ''. @@ROWCOUNT still reflects the UPDATE under NOCOUNT, so an unknown
            // id falls through to the INSERT, which stores '' only when @action is exactly
            // 'Deleted'.
            this.CreateStoredProcedure("dbo.SP_UserLogTableIUD", c => new
            {
                id = c.Int(),
                name = c.String(),
                username = c.String(),
                giventimestamp = c.DateTime(storeType: "datetime2"),
                action = c.String()
            }, body:
                @"
                        BEGIN
                            -- SET NOCOUNT ON added to prevent extra result sets from
	                        -- interfering with SELECT statements.
	                        SET NOCOUNT ON;
                            UPDATE[dbo].[UserLog]
                           SET [name] = CONCAT([name], '|||', @name)
                             ,[username] = CONCAT([username], '|||', @username)
                             ,[giventimestamp] = CONCAT([giventimestamp], '|||', @giventimestamp)
                             ,[action] = CASE WHEN @action LIKE '%Deleted%' THEN CASE WHEN CHARINDEX('|||', [action]) <> 0 THEN RIGHT([action],LEN([action])-CHARINDEX('|||', [action],CHARINDEX('|||', [action]))-2) ELSE '' END ELSE CONCAT([action], '|||', @action) END
                         WHERE id = @id
                     
                     IF @@ROWCOUNT = 0
                      BEGIN
                     INSERT INTO [dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action])
                          VALUES
                                (@id, 
                                @name, 
                                @username, 
                                @giventimestamp, 
                                CASE WHEN @action = 'Deleted' THEN '' ELSE @action END)
                      END
                        END");
        }
        
        /// <summary>
        /// Reverses the CreateTable calls of Up one by one, last created first. No foreign keys
        /// link these tables, so the order carries no dependency. Dropping a table removes any rows
        /// it holds.
        /// </summary>
        public override void Down()
        {
            // WhatsupTransModels was the last table Up created, so it is the first dropped.
            DropTable("dbo.WhatsupTransModels");
            DropTable("dbo.VisiterModels");
            DropTable("dbo.UserModels");
            DropTable("dbo.UnitModels");
            DropTable("dbo.StateModels");
            DropTable("dbo.SMSTransModels");
            DropTable("dbo.SMSTempleteModels");
            DropTable("dbo.SMSSetupModels");
            DropTable("dbo.SliderModels");
            DropTable("dbo.SettingModels");
            DropTable("dbo.ProfessionModels");
            // ProductModels is dropped with the text-held category, unit and slab ids in its rows;
            // no other table refers to it by constraint.
            DropTable("dbo.ProductModels");
            DropTable("dbo.GSTSlabModels");
            DropTable("dbo.EmailTransModels");
            DropTable("dbo.EmailTempleteModels");
            DropTable("dbo.EmailSetupModels");
            DropTable("dbo.CustomerModels");
            DropTable("dbo.CountryModels");
            DropTable("dbo.ContactModels");
            DropTable("dbo.CompanyModels");
            DropTable("dbo.CityModels");
            // CategoryModels, the first table Up created, is dropped last, which completes the
            // reversal.
            DropTable("dbo.CategoryModels");
        }

        /// <summary>
        /// UserLog has one row per id, and id is not an identity column: its value comes from the
        /// key of the row a trigger saw change. The other columns are nvarchar(2000) text because
        /// SP_UserLogTableIUD grows them by appending '|||' plus the new value. For the same reason
        /// giventimestamp is text, and what lands there is CONCAT's rendering of the procedure's
        /// datetime2 parameter. An append that would pass 2000 characters makes the UPDATE fail
        /// with a truncation error under the default ANSI_WARNINGS setting.
        /// </summary>
        private void sqlCreateTableUserLog()
        {
            // The clustered primary key on id uses IGNORE_DUP_KEY OFF, so a second insert of the
            // same id raises an error rather than being skipped; the procedure avoids this by
            // trying the UPDATE first. The DEFAULT of 0 for id applies only when an insert leaves
            // id out.
            Sql("CREATE TABLE [dbo].[UserLog](" +
                    "[id] [int] NOT NULL, " +
                    "[name] [nvarchar](2000) NULL, " +
                    "[username] [nvarchar](2000) NULL, " +
                    "[giventimestamp] [nvarchar](2000) NULL, " +
                    "[action] [nvarchar](2000) NULL, " +
                " CONSTRAINT [PK_dbo.UserLog] PRIMARY KEY CLUSTERED ( [id] ASC )WITH (STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF) " +
                ") ON [PRIMARY] " +

                "\nGO\n" +

                "ALTER TABLE [dbo].[UserLog] ADD  CONSTRAINT [DF_dbo_UserLog_id]  DEFAULT ((0)) FOR [id] " +
                "\nGO"

                );
        }

        /// <summary>
        /// Inside each trigger, a FULL OUTER JOIN of inserted and deleted on the key lets ISNULL
        /// take the id, name and username from the new row, or from the old row on a delete. The
        /// timestamp is getdate() in style 106, such as '22 Sep 2020'. A delete's action reads like
        /// 'Deleted for 42 at 14/35/10', using style 108 with ':' turned into '/'. Assigning
        /// variables from a multi-row SELECT keeps one row's values, so the procedure runs once per
        /// statement. A statement that touches no rows leaves inserted empty, so it counts as
        /// 'Deleted' and every variable stays NULL.
        /// </summary>
        private void sqlUserLogTrigger()
        {
            // Creates thirteen triggers of one shape, on BillTablet, InstallmentTablet,
            // ItemTablet, LocationTablet, SupplierTablet, CustomerTablet, StaffTablet,
            // StudentTablet, SubjectTablet, SubjectMapTablet, StaffSalaryTablet, DepartmentTablet
            // and StudentCategoryTablet. Each trigger needs its key column plus CreateByName and
            // CreateByUsername on its table. A GO line separates the triggers because CREATE
            // TRIGGER must begin its own batch. The activity is 'Deleted' when inserted is empty,
            // 'Modified' when deleted also has rows, and 'Added' otherwise.
            Sql("CREATE TRIGGER [dbo].[BillTabletTrigger] " +
               "ON[dbo].[BillTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
                "DECLARE @MyActivity nvarchar(50); " +
           "    SET NOCOUNT ON; " +
                "SELECT @MyActivity = CASE WHEN NOT EXISTS (SELECT i.BillId FROM inserted i) THEN 'Deleted' " +
                 "                            WHEN EXISTS (SELECT d.BillId FROM deleted d) THEN 'Modified' " +
                   "                     ELSE 'Added' END;  " +
           "         DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
           "       SELECT  @idi = ISNULL(i.BillId,d.BillId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
             "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.BillId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
            "    FROM inserted i FULL OUTER JOIN deleted d ON i.BillId = d.BillId " +
                "        EXEC [dbo].[SP_UserLogTableIUD]  " +
            "    			@id = @idi " +
               "     		,@name = @namei " +
              "      		,@username = @usernamei " +
            "    		,@giventimestamp = @giventimestampi " +
               "  		,@action = @actioni " +
               " END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[InstallmentTabletTrigger] " +
               "ON[dbo].[InstallmentTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
           "     DECLARE @MyActivity nvarchar(50); " +
           "     SET NOCOUNT ON; " +
               " SELECT @MyActivity = CASE WHEN NOT EXISTS (SELECT i.InstallmentId FROM inserted i) THEN 'Deleted' " +
               "                            WHEN EXISTS (SELECT d.InstallmentId FROM deleted d) THEN 'Modified' " +
                 "                          ELSE 'Added' END;  " +
              "      DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
           "        SELECT  @idi = ISNULL(i.InstallmentId,d.InstallmentId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
            "     @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.InstallmentId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
           "     FROM inserted i FULL OUTER JOIN deleted d ON i.InstallmentId = d.InstallmentId " +
               "         EXEC [dbo].[SP_UserLogTableIUD]  " +
           "     			@id = @idi " +
              "      		,@name = @namei " +
             "       		,@username = @usernamei " +
          "        		,@giventimestamp = @giventimestampi " +
               " 		,@action = @actioni " +
               " END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[ItemTabletTrigger] " +
               "ON[dbo].[ItemTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.ItemId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.ItemId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.ItemId,d.ItemId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.ItemId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.ItemId = d.ItemId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[LocationTabletTrigger] " +
               "ON[dbo].[LocationTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
               "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.LocationId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.LocationId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.LocationId,d.LocationId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.LocationId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.LocationId = d.LocationId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[SupplierTabletTrigger] " +
               "ON[dbo].[SupplierTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.SupplierId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.SupplierId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.SupplierId,d.SupplierId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.SupplierId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.SupplierId = d.SupplierId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[CustomerTabletTrigger] " +
               "ON[dbo].[CustomerTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.CustomerId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.CustomerId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.CustomerId,d.CustomerId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.CustomerId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.CustomerId = d.CustomerId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[StaffTabletTrigger] " +
               "ON[dbo].[StaffTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.StaffId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.StaffId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.StaffId,d.StaffId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.StaffId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.StaffId = d.StaffId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[StudentTabletTrigger] " +
               "ON[dbo].[StudentTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.StudentId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.StudentId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.StudentId,d.StudentId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.StudentId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.StudentId = d.StudentId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[SubjectTabletTrigger] " +
               "ON[dbo].[SubjectTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.SubjectId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.SubjectId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.SubjectId,d.SubjectId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.SubjectId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.SubjectId = d.SubjectId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[SubjectMapTabletTrigger] " +
               "ON[dbo].[SubjectMapTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.SubjectMapId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.SubjectMapId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.SubjectMapId,d.SubjectMapId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.SubjectMapId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.SubjectMapId = d.SubjectMapId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[StaffSalaryTabletTrigger] " +
               "ON[dbo].[StaffSalaryTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.SalaryId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.SalaryId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.SalaryId,d.SalaryId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.SalaryId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.SalaryId = d.SalaryId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[DepartmentTabletTrigger] " +
               "ON[dbo].[DepartmentTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.DepartmentId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.DepartmentId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.DepartmentId,d.DepartmentId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.DepartmentId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.DepartmentId = d.DepartmentId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; " +

                "\nGO\n" +

               "CREATE TRIGGER [dbo].[StudentCategoryTabletTrigger] " +
               "ON[dbo].[StudentCategoryTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.StudentCategoryId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.StudentCategoryId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    DECLARE @idi int, @namei nvarchar(2000), @usernamei nvarchar(2000), @giventimestampi nvarchar(2000), @actioni nvarchar(2000); " +
               "    SELECT  @idi = ISNULL(i.StudentCategoryId,d.StudentCategoryId),@namei = ISNULL(i.CreateByName,d.CreateByName),@usernamei = ISNULL(i.CreateByUsername,d.CreateByUsername),@giventimestampi = convert(nvarchar,getdate(),106), " +
               "    @actioni = CASE WHEN @MyActivity = 'Deleted' THEN 'Deleted for ' + convert(nvarchar,d.StudentCategoryId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.StudentCategoryId = d.StudentCategoryId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = @idi " +
              "      		,@name = @namei " +
              "      		,@username = @usernamei " +
              "    		,@giventimestamp = @giventimestampi " +
              "  		,@action = @actioni " +
             "  END; "

                );
        }
    }
}
