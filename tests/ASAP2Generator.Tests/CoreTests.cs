/*
 * Round-trip and smoke tests on one small project. SampleProject is built afresh for each test;
 * the tests then save and reopen it through the XML project file type, generate an A2L file from
 * it and look for each block header, or spoil it so the item builder reports errors. Each file
 * test writes to its own temporary file.
 */
using System.IO;
using ASAP2Generator;
using GarraLix.Documents;
using Xunit;

namespace ASAP2Generator.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Each item names others: conversion cm1, deposit rl1 and input quantity speed. Group G1
        /// is marked as root and refers to the measurement, so the generator has one block of every
        /// checked kind to write.
        /// </summary>
        internal static Project SampleProject()
        {
            Project project = new Project();
            project.Name = "P1";
            project.Protocol = Project.CALIBRATION_PROTOCOL.XCP;
            project.Measurements.Add(new Measurement("speed", "speed", DataType.UWORD, 0x1000, 0, 0) { Conversion = "cm1" });
            project.Characteristics.Add(new Characteristic("gain", "gain", CharacteristicType.VALUE, DataType.SBYTE) { Address = 0x2000, Conversion = "cm1", Deposit = "rl1" });
            project.AxisPoints.Add(new AxisPoints("axis", "axis", DataType.UBYTE, 8, 0x3000, 0, 0) { Conversion = "cm1", Deposit = "rl1", InputQuantity = "speed" });
            project.ConversionMethods.Add(new ConversionMethod { Name = "cm1", ConversionType = ConversionType.RAT_FUNC, CoefficientB = 1, CoefficientF = 1, Unit = "rpm" });
            project.Events.Add(new Event { EventName = "10ms", ShortName = "10", EventNumber = 1, Period = 10, SampleRate = 3 });
            Group group = new Group("G1") { Root = true };
            group.RefMeasurements.Add(new GroupElement("speed"));
            project.Groups.Add(group);
            return project;
        }

        [Fact]
        public void ProjectFileReadsBackWhatWasSaved()
        {
            string path = Path.GetTempFileName();
            XmlFileType fileType = new XmlFileType(typeof(Project), null, "prj", "project");
            fileType.Save(SampleProject(), path);

            // Open returns object, so the result is cast back. The checks cover a hex address, an
            // enum, a reference by name and one entry from each collection.
            Project read = (Project)fileType.Open(path);
            Assert.Equal("speed", read.Measurements[0].Name);
            Assert.Equal(0x1000, read.Measurements[0].BaseAddress);
            Assert.Equal(DataType.SBYTE, read.Characteristics[0].DataType);
            Assert.Equal("speed", read.AxisPoints[0].InputQuantity);
            Assert.Equal(8, read.AxisPoints[0].MaxAxisPoints);
            Assert.Equal("rpm", read.ConversionMethods[0].Unit);
            Assert.Equal(10, read.Events[0].Period);
            Assert.Equal(Project.CALIBRATION_PROTOCOL.XCP, read.Protocol);
        }

        [Fact]
        public void GeneratorWritesEachKindOfBlock()
        {
            string path = Path.GetTempFileName();
            // The file is read only after the using block has disposed the generator.
            using (Asap2Generator generator = new Asap2Generator(path))
            {
                generator.Generate(SampleProject());
            }
            string a2l = File.ReadAllText(path);
            foreach (string block in new[] { "/begin PROJECT P1", "/begin MEASUREMENT speed", "/begin CHARACTERISTIC gain",
                "/begin AXIS_PTS axis", "/begin COMPU_METHOD cm1", "/begin GROUP G1", "/begin IF_DATA XCP" })
            {
                Assert.Contains(block, a2l);
            }
        }

        [Fact]
        public void BuilderReportsAMissingProjectName()
        {
            Project project = SampleProject();
            // Two faults are made at once: the name is cleared and a group with an empty name is
            // added. BuildAllItems must report both among its Messages.
            project.Name = null;
            project.Groups.Add(new Group(""));
            ProjectItemDictionary dictionary = new ProjectItemDictionary(project);
            dictionary.BuildAllItems();
            Assert.Contains(dictionary.Messages, m => m.Text == "error: Project name is missing.");
            Assert.Contains(dictionary.Messages, m => m.Text == "error: Duplication Group with name '' in the project.");
        }

        [Fact]
        public void LicenceStandInsGiveNoLicence()
        {
            // GetLicenseType is expected to report NO_LICENSE here, although other tests set
            // LicenseMgr.nLicenseType to FULL_LICENSE.
            Assert.Equal(LicenseType.NO_LICENSE, LicenseMgr.GetLicenseType());
        }
    }
}
