-- Fixed reference rows the program's code assumes: rows it reads by a fixed key or name, and the
-- lookups that no screen of the program lets a user fill. Data a user enters is not shipped.

-- Inventory valuation methods. Settings shows them after a "Выбрать" item with value 0 and selects
-- by index = id, so the ids run 1, 2, 3, ...; 4 is the planned method the code tests for.
INSERT INTO tbMetodOcenki (IdMetodOcenki, NameMetodOcenki) VALUES
    (1, 'По средневзвешенной цене'),
    (2, 'По цене первых поступлений (ФИФО)'),
    (3, 'По цене последнего поступления'),
    (4, 'По плановой (учетной) цене');

-- Raw-material attributes: 0 = recipe element line, 1 = default raw material of a new recipe line;
-- costing sums lines by these exact names (011 CalcPlanItemsForm).
INSERT INTO SprPriznSyria (IdPriznSyria, NamePriznSyria, OrdNumber) VALUES
    (0, 'Элемент рецептуры', 4),
    (1, 'Основное сырье', 1),
    (2, 'Дополнительное сырье', 2),
    (3, 'Др. доп. сырье', 3);

-- Groups of enterprises the code selects by id (27 own enterprises, 28 workshops) and by name
-- (the raw-material stores and the finished-goods stores).
INSERT INTO tbGrPredpr (IdGrPredpr, NameGrPredpr) VALUES
    (27, 'Предприятия'),
    (28, 'Цеха'),
    (29, 'Склад сырья'),
    (30, 'Склад');

-- Goods groups the code gives a meaning by code: 8 read with fat content (Jirn), 21 with moisture
-- (Vlajn), 99 tare 1 (glassware) and 93 tare 2 (packaging), whose subgroup 0 is tare for costing.
INSERT INTO SprGrup (KodGr, NameGr) VALUES
    (8, 'Жиры'),
    (21, 'Мука'),
    (93, 'Тара (упаковка)'),
    (99, 'Тара (стеклопосуда)');

INSERT INTO SprPGrup (KodGr, KodPGr, NamePGr) VALUES
    (93, 0, 'Тара (упаковка)');

-- Production types: the settings files shipped with the program name type 1.
INSERT INTO tbEnterprise (IdEnterprise, NameEnterprise) VALUES
    (1, 'Основное производство');

-- Units the recipe norms are given in, and costing units (the divisor of the output).
INSERT INTO tbEdRasch (IdEdRasch, NameEdRasch) VALUES
    (1, 'На 100 кг муки');

INSERT INTO tbCalcEd (IdCalcEd, ValueCalcEd) VALUES
    (1, 1),
    (2, 10),
    (3, 100),
    (4, 1000);

-- Operation groups of the store documents (see tbGrOper in 010_tables_main.sql).
INSERT INTO tbGrOper (IdGrOper, NameGrOper, VidDoc, TypeGrOper) VALUES
    (1, 'Поступление от поставщика', 1, 1),
    (2, 'Возврат из производства', 1, 3),
    (3, 'Внутреннее перемещение', 1, 0),
    (4, 'Отпуск в производство', 2, 4),
    (5, 'Возврат поставщику', 2, 2);
