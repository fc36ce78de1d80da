using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CanOpen;
using Xunit;

namespace LorsaTix.Tests
{
    // A slave's EDS file read as the CANopen editor reads it (CanOpen.cs: IniCAN.IniFile, new CanOpenInfo(true)):
    // device info, the three object groups with their sub-objects, and the objects a PDO may map.
    public class CanOpenInfoTests
    {
        [Fact]
        public void ShippedEdsGivesDeviceObjectsAndMappableEntries()
        {
            // IniFile is a static setting, so it is set before new CanOpenInfo(true), which this
            // test relies on to read the shipped file.
            CanOpenInfo.IniCAN.IniFile = CanOpen.CanOpen.EDSFilePath + "GenericIO.EDS";
            var info = new CanOpenInfo(true);
            // PDOObjList is only checked after this call, as the editor builds it.
            info.InitPDOObjList();

            Assert.Equal("GenericIO", info.pDeviceInfo.ProductName);
            Assert.Equal(new[] { 0x1000, 0x1001, 0x1018 }, info.pMandatoryObjects.SupportedList);
            Assert.Equal(18, info.pOptionalObjects.SupportedInfoList.Length);
            Assert.Empty(info.pManufacturerObjects.SupportedList);
            Assert.Equal(7, info.pMandatoryObjects.SupportedInfoList[0].DataType);
            Assert.Equal(2, info.pMandatoryObjects.SupportedInfoList[2].SupportedInfoList.Length);
            // Only sub-index 1 of 0x6000 and of 0x6200 may be mapped, and in that order.
            Assert.Equal(new[] { (0x6000, 1), (0x6200, 1) }, info.PDOObjList.Select(p => (p.ObjectIndex, p.ObjectSubIndex)));
        }

        // Sub-indexes need not follow one another: the reader skips the absent ones until it has SubNumber of them.
        [Fact]
        public void SparseSubIndexesAreFoundPastTheGap()
        {
            string eds = Path.Combine(Path.GetTempPath(), "sparse-" + Guid.NewGuid().ToString("N") + ".EDS");
            // SubNumber=2, but the only sub-objects are sub0 and sub3, so the reader must pass
            // over sub1 and sub2 to find the second one. The GUID in the file name keeps runs from
            // sharing the file.
            File.WriteAllText(eds, "[DeviceInfo]\r\nProductName=Sparse\r\n[MandatoryObjects]\r\nSupportedObjects=1\r\n1=0x2000\r\n"
                + "[ManufacturerObjects]\r\nSupportedObjects=0\r\n[OptionalObjects]\r\nSupportedObjects=0\r\n"
                + "[2000]\r\nParameterName=Block\r\nSubNumber=2\r\n[2000sub0]\r\nParameterName=Count\r\nDataType=0x0005\r\n"
                + "[2000sub3]\r\nParameterName=Word\r\nDataType=0x0006\r\nPDOMapping=1\r\n", Encoding.ASCII);
            CanOpenInfo.IniCAN.IniFile = eds;
            var info = new CanOpenInfo(true);
            info.InitPDOObjList();

            var subs = info.pMandatoryObjects.SupportedInfoList[0].SupportedInfoList;
            Assert.Equal(new[] { 0, 3 }, subs.Select(s => s.SubIndex));
            // Only sub3 has PDOMapping=1, so exactly one entry may be mappable.
            Assert.Equal((0x2000, 3), (info.PDOObjList.Single().ObjectIndex, info.PDOObjList.Single().ObjectSubIndex));
        }

        // The master's output objects (UserConfListStruct.GetOutPutList): a node whose receive PDOs are not set up
        // gives none, and the node after it still gives its PDO's COB-ID, transmission type and mapping count.
        [Fact]
        public void OutputListGoesOnPastANodeWithoutPdos()
        {
            // An empty mapping list still gives its three entries, with a mapping count of 0.
            var rx = new PDOObjects { IsUse = true, COB_ID = 0x202, ObjectIndexList = new List<PDOObjects>() };
            var conf = new UserConfListStruct { _NodeList = new List<NodeList> { new NodeList { NodeID = 1 }, new NodeList { NodeID = 2, PDOObjRx = new[] { rx } } } };

            Assert.True(conf.GetOutPutList(out var outputs));
            // Node 1 has no PDOObjRx at all and adds nothing; node 2 gives one entry each for
            // COB-ID, transmission type and mapping count.
            Assert.Equal(new[] { 2, 2, 2 }, outputs.Select(o => o.NodeID));
        }
    }
}
