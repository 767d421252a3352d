CREATE TABLE TB_LM_ALLDOWN (DID TEXT PRIMARY KEY, PARAM TEXT);
CREATE TABLE TB_LM_RULEFILE (BOOKID TEXT, FILEID TEXT, SERVERFILE TEXT, FILECD TEXT);
INSERT INTO TB_LM_ALLDOWN VALUES ('20261213001', '<autoCell cname="party">주식회사 한빛건설</autoCell>');
INSERT INTO TB_LM_RULEFILE VALUES ('1001', 'R1001', 'R1001.hwp', 'R01');
INSERT INTO TB_LM_ALLDOWN VALUES ('202612131301', '<afile serverfile="http://127.0.0.1:8765/files/evvitro/service-contract.hwp">시설관리 용역계약서</afile><afile serverfile="http://127.0.0.1:8765/files/evvitro/supply-contract.hwp">사무용품 구매계약서</afile>');
INSERT INTO TB_LM_ALLDOWN VALUES ('202612131302', '시설관리 용역계약서(안).hwp@@과업지시서.pdf@@산출내역서.xlsx');
INSERT INTO TB_LM_ALLDOWN VALUES ('202612131303', '갑은 2027년도 청사 시설관리 용역을 ㈜한빛시설과 계약하려 한다.^^계약금액은 연 3억 6천만원이다.');
