using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace Logo.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class initial : DbMigration, IMigrationMetadata
    {
        /// <inheritdoc/>
        public override void Up()
        {
            Sql("CREATE FUNCTION [dbo].[DateWithoutTime](@DateTime DATETIMEOFFSET(7)) RETURNS DATETIME AS BEGIN RETURN CONVERT(DATETIME, CONVERT(DATE, @DateTime)) END");

            Sql("CREATE FUNCTION [dbo].[StripTime] (@EventDate datetime) RETURNS DateTime AS BEGIN SET @EventDate = DateAdd(ms, -DatePart(ms, @EventDate), @EventDate) SET @EventDate = DateAdd(ss, -DatePart(ss, @EventDate), @EventDate) SET @EventDate = DateAdd(mi, -DatePart(mi, @EventDate), @EventDate) SET @EventDate = DateAdd(hh, -DatePart(hh, @EventDate), @EventDate) RETURN @EventDate END");

            Sql("CREATE FUNCTION [dbo].[StripTimeSpan] (@EventDate TIME(7)) RETURNS TIME(7) AS BEGIN SET @EventDate = DateAdd(ns, -DatePart(ns, @EventDate), @EventDate) SET @EventDate = DateAdd(ss, -DatePart(ss, @EventDate), @EventDate) SET @EventDate = DateAdd(mi, -DatePart(mi, @EventDate), @EventDate) SET @EventDate = DateAdd(hh, -DatePart(hh, @EventDate), @EventDate) RETURN @EventDate END");

            Sql("CREATE FUNCTION [dbo].[TimeWithoutSecond](@Date TIME(7)) RETURNS TIME(7) AS BEGIN DECLARE @EventDate TIME(7) SET @EventDate = DateAdd(ns, -DatePart(ns, @Date), @Date) SET @EventDate = DateAdd(ss, -DatePart(ss, @EventDate), @EventDate) RETURN @EventDate END");

            Sql("CREATE FUNCTION [dbo].[DateFormat] (@p1 DateTime) RETURNS nvarchar(10) AS BEGIN RETURN CONVERT(NVARCHAR(10),@p1,103) END");

            Sql("CREATE FUNCTION [dbo].[TimeFormat] (@Time AS TIME) returns NVARCHAR(8) BEGIN DECLARE @ftime AS NVARCHAR(8) select @ftime = CONVERT(NVARCHAR(8),@Time,108) return @ftime END");

            sqlCreateTableUserLog();
            sqlUserLogTrigger();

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
                           SET [name] = STRING_AGG(@name, '|||')
                             ,[username] = STRING_AGG(@username, '|||')
                             ,[giventimestamp] = STRING_AGG(@giventimestamp, '|||')
                             ,[action] = CASE WHEN STRING_AGG(@action, '|||') LIKE '%Deleted%' THEN CASE WHEN CHARINDEX('|||', [action]) <> 0 THEN RIGHT([action],LEN([action])-CHARINDEX('|||', [action],CHARINDEX('|||', [action]))-2) ELSE '' END ELSE STRING_AGG(@action, '|||') END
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

        private void sqlCreateTableUserLog()
        {
            Sql("CREATE TABLE [dbo].[UserLog](" +
                    "[id] [int] NOT NULL, " +
                    "[name] [nvarchar](2000) NULL, " +
                    "[username] [nvarchar](2000) NULL, " +
                    "[giventimestamp] [nvarchar](2000) NULL, " +
                    "[action] [nvarchar](2000) NULL, " +
                " CONSTRAINT [PK_dbo.UserLog] PRIMARY KEY CLUSTERED ( [id] ASC )WITH (STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF) " +
                ") ON [PRIMARY] " +

                "GO " +

                "ALTER TABLE [dbo].[UserLog] ADD  CONSTRAINT [DF_dbo_UserLog_id]  DEFAULT ((0)) FOR [id] " +
                "GO"

                );
        }

        private void sqlUserLogTrigger()
        {
            Sql("CREATE TRIGGER [dbo].[BillTabletTrigger] " +
               "ON[dbo].[BillTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
                "DECLARE @MyActivity nvarchar(50); " +
           "    SET NOCOUNT ON; " +
                "SELECT @MyActivity = CASE WHEN NOT EXISTS (SELECT i.BillId FROM inserted i) THEN 'Deleted' " +
                 "                            WHEN EXISTS (SELECT d.BillId FROM deleted d) THEN 'Modified' " +
                   "                     ELSE 'Added' END;  " +
           "         INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
           "       SELECT  ISNULL(i.BillId,d.BillId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
             "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.BillId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
            "    FROM inserted i FULL OUTER JOIN deleted d ON i.BillId = d.BillId " +
                "        EXEC [dbo].[SP_UserLogTableIUD]  " +
            "    			@id = idi " +
               "     		,@name = namei " +
              "      		,@username = usernamei " +
            "    		,@giventimestamp = giventimestampi " +
               "  		,@action = actioni " +
               " END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[InstallmentTabletTrigger] " +
               "ON[dbo].[InstallmentTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
           "     DECLARE @MyActivity nvarchar(50); " +
           "     SET NOCOUNT ON; " +
               " SELECT @MyActivity = CASE WHEN NOT EXISTS (SELECT i.InstallmentId FROM inserted i) THEN 'Deleted' " +
               "                            WHEN EXISTS (SELECT d.InstallmentId FROM deleted d) THEN 'Modified' " +
                 "                          ELSE 'Added' END;  " +
              "      INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
           "        SELECT  ISNULL(i.InstallmentId,d.InstallmentId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
            "     CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.InstallmentId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
           "     FROM inserted i FULL OUTER JOIN deleted d ON i.InstallmentId = d.InstallmentId " +
               "         EXEC [dbo].[SP_UserLogTableIUD]  " +
           "     			@id = idi " +
              "      		,@name = namei " +
             "       		,@username = usernamei " +
          "        		,@giventimestamp = giventimestampi " +
               " 		,@action = actioni " +
               " END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[ItemTabletTrigger] " +
               "ON[dbo].[ItemTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.ItemId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.ItemId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.ItemId,d.ItemId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.ItemId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.ItemId = d.ItemId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[LocationTabletTrigger] " +
               "ON[dbo].[LocationTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
               "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.LocationId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.LocationId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.LocationId,d.LocationId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.LocationId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.LocationId = d.LocationId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO" +

               "CREATE TRIGGER [dbo].[SupplierTabletTrigger] " +
               "ON[dbo].[SupplierTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.SupplierId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.SupplierId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.SupplierId,d.SupplierId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.SupplierId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.SupplierId = d.SupplierId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[CustomerTabletTrigger] " +
               "ON[dbo].[CustomerTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.CustomerId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.CustomerId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.CustomerId,d.CustomerId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.CustomerId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.CustomerId = d.CustomerId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[StaffTabletTrigger] " +
               "ON[dbo].[StaffTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.StaffId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.StaffId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.StaffId,d.StaffId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.StaffId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.StaffId = d.StaffId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[StudentTabletTrigger] " +
               "ON[dbo].[StudentTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.StudentId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.StudentId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.StudentId,d.StudentId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.StudentId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.StudentId = d.StudentId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[SubjectTabletTrigger] " +
               "ON[dbo].[SubjectTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.SubjectId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.SubjectId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.SubjectId,d.SubjectId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.SubjectId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.SubjectId = d.SubjectId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[SubjectMapTabletTrigger] " +
               "ON[dbo].[SubjectMapTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.SubjectMapId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.SubjectMapId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.SubjectMapId,d.SubjectMapId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.SubjectMapId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.SubjectMapId = d.SubjectMapId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[StaffSalaryTabletTrigger] " +
               "ON[dbo].[StaffSalaryTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.SalaryId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.SalaryId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.SalaryId,d.SalaryId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.SalaryId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.SalaryId = d.SalaryId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[DepartmentTabletTrigger] " +
               "ON[dbo].[DepartmentTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.DepartmentId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.DepartmentId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.DepartmentId,d.DepartmentId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.DepartmentId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.DepartmentId = d.DepartmentId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; " +

                "GO " +

               "CREATE TRIGGER [dbo].[StudentCategoryTabletTrigger] " +
               "ON[dbo].[StudentCategoryTablet]   FOR INSERT, UPDATE, DELETE AS  " +
               "BEGIN " +
               "    DECLARE @MyActivity nvarchar(50); " +
              "     SET NOCOUNT ON; " +
              "    SELECT @MyActivity =  CASE WHEN NOT EXISTS (SELECT i.StudentCategoryId FROM inserted i) THEN 'Deleted' " +
              "                             WHEN EXISTS (SELECT d.StudentCategoryId FROM deleted d) THEN 'Modified' " +
                    "                       ELSE 'Added' END;  " +
               "    INSERT INTO[dbo].[UserLog] ([id],[name],[username],[giventimestamp],[action]) " +
               "    SELECT  ISNULL(i.StudentCategoryId,d.StudentCategoryId),ISNULL(i.CreateByName,d.CreateByName),ISNULL(i.CreateByUsername,d.CreateByUsername),convert(nvarchar,getdate(),106), " +
               "    CASE WHEN @MyActivity = 'Deleted' THEN 'love is in the air for ' + convert(nvarchar,d.StudentCategoryId) + ' at ' + REPLACE(CONVERT(VARCHAR(8), getdate(), 108),':','/') ELSE @MyActivity END " +
              "     FROM inserted i FULL OUTER JOIN deleted d ON i.StudentCategoryId = d.StudentCategoryId " +
              "        EXEC [dbo].[SP_UserLogTableIUD]  " +
              "    			@id = idi " +
              "      		,@name = namei " +
              "      		,@username = usernamei " +
              "    		,@giventimestamp = giventimestampi " +
              "  		,@action = actioni " +
             "  END; "

                );
        }
    }
}
