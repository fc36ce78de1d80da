[serial_cnt]
cnt=3
PLCSystemMin=1
PLCSystemMax=2

[HXSrl1]
name=HX3U
ShowName=HX3U
HXSrlNo=1
Chip=HXM2F1616TDRH
HXSrlMin=1
HXSrlMax=2
SuitSys=1
cnt=2

[HX3U_model1]
name=HX3U-16MT
ShowName=HX3U-16MT
HXModNo=1
PLCName=HX3U-16MT

[HX3U_model2]
name=HX3U-32MT
ShowName=HX3U-32MT
HXModNo=2
PLCName=HX3U-32MT

[HXSrl2]
name=HX2N
ShowName=HX2N
HXSrlNo=2
Chip=NK16
HXSrlMin=1
HXSrlMax=2
SuitSys=1
cnt=2

[HX2N_model1]
name=HX2N-16MR
ShowName=HX2N-16MR
HXModNo=1
PLCName=HX2N-16MR

[HX2N_model2]
name=HX2N-24MR
ShowName=HX2N-24MR
HXModNo=2
PLCName=HX2N-24MR

[HXSrl3]
name=3SA
ShowName=3SA
HXSrlNo=3
Chip=HXM2F1616TDRH
HXSrlMin=1
HXSrlMax=2
SuitSys=1
cnt=1

[3SA_model1]
name=3SA-32MT
ShowName=3SA-32MT
HXModNo=512
PLCName=3SA-32MT
