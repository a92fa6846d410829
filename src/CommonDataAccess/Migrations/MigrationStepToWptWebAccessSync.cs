using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace SYRATO.Jps2Access.Components.CommonDataAccess.Migrations
{
    using System;

    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class MigrationStepToWptWebAccessSync : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(MigrationStepToWptWebAccessSync));

        string IMigrationMetadata.Id
        {
            get { return "201407230857273_WptWebAccessSync"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            CreateTable(
                "dbo.WPTWebAccessSyn",
                c => new
                    {
                        WebAccesSyncId = c.Guid(nullable: false),
                        WebAccessCompanyId = c.Int(nullable: false),
                        WebAccessReccRecordId = c.Int(nullable: false),
                        WebAccessSynQueueRecordId = c.Int(nullable: false),
                        CreateDate = c.DateTime(nullable: false),
                        CreateBy = c.String(nullable: false, unicode: false),
                        ChangeDate = c.DateTime(nullable: false),
                        ChangeBy = c.String(nullable: false, maxLength: 50, unicode: false),
                    })
                .PrimaryKey(t => t.WebAccesSyncId);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.WPTWebAccessSyn");
        }
    }
}
