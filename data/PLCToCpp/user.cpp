<?xml version="1.0" encoding="utf-8"?>
<ArrayOfInstInfoStruct xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
  <InstInfoStruct>
    <OperatorCode>LD</OperatorCode>
    <UserOperatorStr>LD</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NormalON</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDI</OperatorCode>
    <UserOperatorStr>LDI</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NormalOFF</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>AND</OperatorCode>
    <UserOperatorStr>AND</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NormalON</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANI</OperatorCode>
    <UserOperatorStr>ANI</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NormalOFF</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OR</OperatorCode>
    <UserOperatorStr>OR</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NormalON</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORI</OperatorCode>
    <UserOperatorStr>ORI</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NormalOFF</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDP</OperatorCode>
    <UserOperatorStr>LDP</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>UpPulse</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDF</OperatorCode>
    <UserOperatorStr>LDF</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DownPulse</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANDP</OperatorCode>
    <UserOperatorStr>ANDP</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>UpPulse</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANDF</OperatorCode>
    <UserOperatorStr>ANDF</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DownPulse</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORP</OperatorCode>
    <UserOperatorStr>ORP</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>UpPulse</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORF</OperatorCode>
    <UserOperatorStr>ORF</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DownPulse</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>INV</OperatorCode>
    <UserOperatorStr>INV</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Inv</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANB</OperatorCode>
    <UserOperatorStr>ANB</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>ANDLD</OperatorClass>
    <InstType>None</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORB</OperatorCode>
    <UserOperatorStr>ORB</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>ORLD</OperatorClass>
    <InstType>None</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>MPS</OperatorCode>
    <UserOperatorStr>MPS</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>None</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>MRD</OperatorCode>
    <UserOperatorStr>MRD</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>None</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>MPP</OperatorCode>
    <UserOperatorStr>MPP</UserOperatorStr>
    <InstClass>1</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>None</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OUT</OperatorCode>
    <UserOperatorStr>OUT</UserOperatorStr>
    <InstClass>2</InstClass>
    <OperatorClass>Out</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OUT_TC</OperatorCode>
    <UserOperatorStr>OUT</UserOperatorStr>
    <InstClass>2</InstClass>
    <OperatorClass>Out</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>SET</OperatorCode>
    <UserOperatorStr>SET</UserOperatorStr>
    <InstClass>2</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>SetON</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>RST</OperatorCode>
    <UserOperatorStr>RST</UserOperatorStr>
    <InstClass>2</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>ResetOFF</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PLS</OperatorCode>
    <UserOperatorStr>PLS</UserOperatorStr>
    <InstClass>2</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PLF</OperatorCode>
    <UserOperatorStr>PLF</UserOperatorStr>
    <InstClass>2</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LD_EQ</OperatorCode>
    <UserOperatorStr>LD=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Equal</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LD_NE</OperatorCode>
    <UserOperatorStr>LD&lt;&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NotEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LD_GT</OperatorCode>
    <UserOperatorStr>LD&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Great</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LD_GE</OperatorCode>
    <UserOperatorStr>LD&gt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>GreatEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LD_LT</OperatorCode>
    <UserOperatorStr>LD&lt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Little</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LD_LE</OperatorCode>
    <UserOperatorStr>LD&lt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>LittleEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDD_EQ</OperatorCode>
    <UserOperatorStr>LDD=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDD_NE</OperatorCode>
    <UserOperatorStr>LDD&lt;&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWNotEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDD_GT</OperatorCode>
    <UserOperatorStr>LDD&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWGreat</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDD_GE</OperatorCode>
    <UserOperatorStr>LDD&gt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWGreatEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDD_LT</OperatorCode>
    <UserOperatorStr>LDD&lt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWLittle</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LDD_LE</OperatorCode>
    <UserOperatorStr>LDD&lt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>LD</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWLittleEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>AND_EQ</OperatorCode>
    <UserOperatorStr>AND=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Equal</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>AND_NE</OperatorCode>
    <UserOperatorStr>AND&lt;&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NotEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>AND_GT</OperatorCode>
    <UserOperatorStr>AND&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Great</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>AND_GE</OperatorCode>
    <UserOperatorStr>AND&gt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>GreatEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>AND_LT</OperatorCode>
    <UserOperatorStr>AND&lt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Little</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>AND_LE</OperatorCode>
    <UserOperatorStr>AND&lt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>LittleEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANDD_EQ</OperatorCode>
    <UserOperatorStr>ANDD=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANDD_NE</OperatorCode>
    <UserOperatorStr>ANDD&lt;&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWNotEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANDD_GT</OperatorCode>
    <UserOperatorStr>ANDD&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWGreat</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANDD_GE</OperatorCode>
    <UserOperatorStr>ANDD&gt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWGreatEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANDD_LT</OperatorCode>
    <UserOperatorStr>ANDD&lt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWLittle</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ANDD_LE</OperatorCode>
    <UserOperatorStr>ANDD&lt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>AND</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWLittleEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OR_EQ</OperatorCode>
    <UserOperatorStr>OR=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Equal</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OR_NE</OperatorCode>
    <UserOperatorStr>OR&lt;&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>NotEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OR_GT</OperatorCode>
    <UserOperatorStr>OR&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Great</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OR_GE</OperatorCode>
    <UserOperatorStr>OR&gt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>GreatEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OR_LT</OperatorCode>
    <UserOperatorStr>OR&lt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>Little</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>OR_LE</OperatorCode>
    <UserOperatorStr>OR&lt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>LittleEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORD_EQ</OperatorCode>
    <UserOperatorStr>ORD=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORD_NE</OperatorCode>
    <UserOperatorStr>ORD&lt;&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWNotEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORD_GT</OperatorCode>
    <UserOperatorStr>ORD&gt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWGreat</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORD_GE</OperatorCode>
    <UserOperatorStr>ORD&gt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWGreatEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORD_LT</OperatorCode>
    <UserOperatorStr>ORD&lt;</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWLittle</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ORD_LE</OperatorCode>
    <UserOperatorStr>ORD&lt;=</UserOperatorStr>
    <InstClass>4</InstClass>
    <OperatorClass>OR</OperatorClass>
    <InstType>Input</InstType>
    <InputType>DWLittleEqual</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>1</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>END</OperatorCode>
    <UserOperatorStr>END</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>FEND</OperatorCode>
    <UserOperatorStr>FEND</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>SRET</OperatorCode>
    <UserOperatorStr>SRET</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>IRET</OperatorCode>
    <UserOperatorStr>IRET</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>NEXT</OperatorCode>
    <UserOperatorStr>NEXT</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>STLE</OperatorCode>
    <UserOperatorStr>STLE</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>EI</OperatorCode>
    <UserOperatorStr>EI</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DI</OperatorCode>
    <UserOperatorStr>DI</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>FOR</OperatorCode>
    <UserOperatorStr>FOR</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>STL</OperatorCode>
    <UserOperatorStr>STL</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Label</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>CJ</OperatorCode>
    <UserOperatorStr>CJ</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>10</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>CALL</OperatorCode>
    <UserOperatorStr>CALL</UserOperatorStr>
    <InstClass>5</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>10</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>MOV</OperatorCode>
    <UserOperatorStr>MOV</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DMOV</OperatorCode>
    <UserOperatorStr>DMOV</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>BMOV</OperatorCode>
    <UserOperatorStr>BMOV</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>FMOV</OperatorCode>
    <UserOperatorStr>FMOV</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DFMOV</OperatorCode>
    <UserOperatorStr>DFMOV</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>CML</OperatorCode>
    <UserOperatorStr>CML</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>XCH</OperatorCode>
    <UserOperatorStr>XCH</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ADD</OperatorCode>
    <UserOperatorStr>ADD</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>SUB</OperatorCode>
    <UserOperatorStr>SUB</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>MUL</OperatorCode>
    <UserOperatorStr>MUL</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DIV</OperatorCode>
    <UserOperatorStr>DIV</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>INC</OperatorCode>
    <UserOperatorStr>INC</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DEC</OperatorCode>
    <UserOperatorStr>DEC</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DADD</OperatorCode>
    <UserOperatorStr>DADD</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DSUB</OperatorCode>
    <UserOperatorStr>DSUB</UserOperatorStr>
    <InstClass>3</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>EMOV</OperatorCode>
    <UserOperatorStr>EMOV</UserOperatorStr>
    <InstClass>8</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>EADD</OperatorCode>
    <UserOperatorStr>EADD</UserOperatorStr>
    <InstClass>8</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PLSY</OperatorCode>
    <UserOperatorStr>PLSY</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DPLSY</OperatorCode>
    <UserOperatorStr>DPLSY</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PWM</OperatorCode>
    <UserOperatorStr>PWM</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PLSR</OperatorCode>
    <UserOperatorStr>PLSR</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DPLSR</OperatorCode>
    <UserOperatorStr>DPLSR</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PLSV</OperatorCode>
    <UserOperatorStr>PLSV</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DPLSV</OperatorCode>
    <UserOperatorStr>DPLSV</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DRVI</OperatorCode>
    <UserOperatorStr>DRVI</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DRVA</OperatorCode>
    <UserOperatorStr>DRVA</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ZRN</OperatorCode>
    <UserOperatorStr>ZRN</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DVIT</OperatorCode>
    <UserOperatorStr>DVIT</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DHSCS</OperatorCode>
    <UserOperatorStr>DHSCS</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DHSCR</OperatorCode>
    <UserOperatorStr>DHSCR</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PID</OperatorCode>
    <UserOperatorStr>PID</UserOperatorStr>
    <InstClass>7</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>FOLLOW</OperatorCode>
    <UserOperatorStr>FOLLOW</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>LINE</OperatorCode>
    <UserOperatorStr>LINE</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>CAM</OperatorCode>
    <UserOperatorStr>CAM</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ISP</OperatorCode>
    <UserOperatorStr>ISP</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>IABR</OperatorCode>
    <UserOperatorStr>IABR</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>IMSR</OperatorCode>
    <UserOperatorStr>IMSR</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>ISMR</OperatorCode>
    <UserOperatorStr>ISMR</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>IMSMR</OperatorCode>
    <UserOperatorStr>IMSMR</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DDRVI</OperatorCode>
    <UserOperatorStr>DDRVI</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DDRVA</OperatorCode>
    <UserOperatorStr>DDRVA</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DZRN</OperatorCode>
    <UserOperatorStr>DZRN</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PLSF</OperatorCode>
    <UserOperatorStr>PLSF</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DPLSF</OperatorCode>
    <UserOperatorStr>DPLSF</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>1</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>PLSRA</OperatorCode>
    <UserOperatorStr>PLSRA</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>1</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
  <InstInfoStruct>
    <OperatorCode>DPLSRA</OperatorCode>
    <UserOperatorStr>DPLSRA</UserOperatorStr>
    <InstClass>6</InstClass>
    <OperatorClass>None</OperatorClass>
    <InstType>Output</InstType>
    <InputType>None</InputType>
    <TriggerType>None</TriggerType>
    <ConditionNum>0</ConditionNum>
    <Operand>
      <Operand_InfoStruct><BitNotWord>0</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
      <Operand_InfoStruct><BitNotWord>1</BitNotWord><WordNotDWord>0</WordNotDWord><ConstantType>0</ConstantType><Object><OperandType /><BitObjType /><WordObjType /></Object><LabelType>0</LabelType></Operand_InfoStruct>
    </Operand>
  </InstInfoStruct>
</ArrayOfInstInfoStruct>
