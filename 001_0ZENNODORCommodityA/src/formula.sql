-- Schema of formula.sdf, the formula database of PelviVan. The build makes formula.sdf from it.
CREATE TABLE formula (id INT PRIMARY KEY, ctopic NVARCHAR(50), cname NVARCHAR(100), cformula_text NVARCHAR(255), cformula_text_real NVARCHAR(255));
CREATE TABLE formula_values (id INT, ccode NVARCHAR(10), cdescription NVARCHAR(100));
CREATE TABLE calc_table (id INT);
INSERT INTO calc_table VALUES (1);
CREATE TABLE tmp_formula_val (cvalue NVARCHAR(10));
CREATE TABLE distinctValueTmp_Tbl (valDistinct NVARCHAR(10));
-- funcToShow is listed in the Add Formula dialog, funcToWrite is added to the formula; ^ separates arguments
CREATE TABLE functionsTbl (funcToShow NVARCHAR(50), funcToWrite NVARCHAR(50));
INSERT INTO functionsTbl VALUES ('sin(#x)', 'sin(');
INSERT INTO functionsTbl VALUES ('cos(#x)', 'cos(');
INSERT INTO functionsTbl VALUES ('tan(#x)', 'tan(');
INSERT INTO functionsTbl VALUES ('asin(#x)', 'asin(');
INSERT INTO functionsTbl VALUES ('acos(#x)', 'acos(');
INSERT INTO functionsTbl VALUES ('atan(#x)', 'atan(');
INSERT INTO functionsTbl VALUES ('pi()', 'pi()');
INSERT INTO functionsTbl VALUES ('power(#x^#y)', 'power(');
INSERT INTO functionsTbl VALUES ('sqrt(#x)', 'sqrt(');
INSERT INTO functionsTbl VALUES ('exp(#x)', 'exp(');
INSERT INTO functionsTbl VALUES ('log10(#x)', 'log10(');
INSERT INTO functionsTbl VALUES ('degrees(#x)', 'degrees(');
INSERT INTO functionsTbl VALUES ('radians(#x)', 'radians(');
INSERT INTO functionsTbl VALUES ('floor(#x)', 'floor(');
INSERT INTO functionsTbl VALUES ('ceiling(#x)', 'ceiling(');
INSERT INTO functionsTbl VALUES ('abs(#x)', 'abs(');
INSERT INTO functionsTbl VALUES ('round(#x^#d)', 'round(');
